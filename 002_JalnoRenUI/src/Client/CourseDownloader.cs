/*
 * Downloads one course file for a given course ID and raises CourseDownloaded with the loaded
 * CourseModel. StartDownload asks the data service for a base URL, throws if none is returned,
 * makes sure the course directory exists, then downloads either synchronously or in the
 * background. Both paths end by loading and decompressing the saved file into a CourseModel and
 * raising the event. The background path also reports failures through the event, with a false
 * flag.
 */
using System;
using JalnoRen.UI.DataService;
using System.Net;
using JalnoRen.UI.Events;

namespace JalnoRen.UI.Client
{
    /// <summary>
    /// 课件for 试卷课程副本
    /// </summary>
    public class CourseDownloader
    {
        private Guid _courseUID;
        private string _token;
        private bool _asyn;
        private bool _trial;

        public CourseDownloader(Guid courseUID, string token, bool asyn, bool trial)
        {
            _courseUID = courseUID;
            _token = token;
            _asyn = asyn;
            _trial = trial;
        }

        public void StartDownload()
        {
            DataServiceClient dataServiceClient = UIHelper.GetDataServiceClient();
            string url = dataServiceClient.GetCourseDownloadUrl(_courseUID, _trial);

            // A null URL stops before any directory or file work.
            if (url == null)
                throw new Exception(Constants.CannotDownloadCourse);

            FileHelper.CreateCourseDirIfNotExists();

            WebClient webClient = new WebClient();
            string remoteFileName = FileHelper.GuidToCourseFileName(_courseUID);
            string downloadFileName = FileHelper.GetCourseFileName(_courseUID);
            if (_asyn)
            {
                // The remote path is the returned URL, then "//", then the name from
                // GuidToCourseFileName. The local target comes from GetCourseFileName.
                // The handler is attached first: a small file can complete before this call returns.
                webClient.DownloadFileCompleted += new System.ComponentModel.AsyncCompletedEventHandler(WebClientOnDownloadFileCompleted);
                webClient.DownloadFileAsync(new Uri(url + "//" + remoteFileName), downloadFileName);
            }
            else
            {
                // In the synchronous path, download errors propagate to the caller and no event is
                // raised; the WebClient is disposed either way.
                try
                {
                    webClient.DownloadFile(new Uri(url + "//" + remoteFileName), downloadFileName);
                }
                finally
                {
                    webClient.Dispose();
                }

                // Runs only after a completed download, and reads the file back from the same
                // local path it was written to.
                JalnoRen.Model.CourseModel course = FileHelper.LoadAndDecompress<JalnoRen.Model.CourseModel>(downloadFileName);

                OnCourseDownloaded(new CourseDownloadedEventArgs(true, _courseUID, Constants.CourseDownloaded, course));
            }
        }

        private void WebClientOnDownloadFileCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            ((WebClient)sender).Dispose();
            if (e.Error == null)
            {
                string filePath = FileHelper.GetCourseFileName(_courseUID);

                JalnoRen.Model.CourseModel course = FileHelper.LoadAndDecompress<JalnoRen.Model.CourseModel>(filePath);

                OnCourseDownloaded(new CourseDownloadedEventArgs(true, _courseUID, Constants.CourseDownloaded, course));
            }
            else
            {
                string msg = e.Error.Message;
                // The inner message is appended after a bar: an outer "A" and an inner "B" give
                // "A|B". The failure event carries no course.
                if (e.Error.InnerException != null)
                    msg = msg + "|" + e.Error.InnerException.Message;
                 OnCourseDownloaded(new CourseDownloadedEventArgs(false, _courseUID,
                     msg, null));

            }
        }

        #region Event

        public event EventHandler<CourseDownloadedEventArgs> CourseDownloaded;
        protected virtual void OnCourseDownloaded(CourseDownloadedEventArgs e)
        {
            // With no subscribers the result is dropped.
            if (CourseDownloaded != null)
                CourseDownloaded(this, e);
        }

        #endregion
    }
}
