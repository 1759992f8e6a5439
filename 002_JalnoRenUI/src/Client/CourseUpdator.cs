/*
 * Checks each loaded course against the data service and re-downloads any course the service
 * reports as outdated. StartUpdate collects the course IDs first, then starts one downloader per
 * ID. Each downloader's completion is passed on as a CourseUpdated event. UpdateFinished is raised
 * once per call and carries false when no course needed updating.
 */
using System;
using JalnoRen.UI.Events;
using System.Collections.Generic;
using JalnoRen.Model;
using JalnoRen.UI.DataService;


namespace JalnoRen.UI.Client
{
    public class CourseUpdator
    {
        public CourseUpdator()
        {
            
        }

        public void StartUpdate()
        {
            DataServiceClient service = UIHelper.GetDataServiceClient();
            // IDs are gathered before any download starts, so the service is asked about every
            // course first.
            List<Guid> listNeedUpdate = new List<Guid>();
            foreach (CourseModel course in ResMgr.Courses)
            {
                if (service.NeedUpdate(course.UID, course.VersionUID))
                {
                    listNeedUpdate.Add(course.UID);
                }
            }
            if (listNeedUpdate.Count == 0)
            {
                OnUpdateFinished(new CourseUpdateFinishedEventArgs(false, Constants.Hint_NoNeedToUpdateCourse));
            }
            else
            {
                foreach (Guid courseid in listNeedUpdate)
                {
                    CourseDownloader downloader = new CourseDownloader(courseid, UIGlobal.UserName, false, false);
                    downloader.CourseDownloaded += new EventHandler<CourseDownloadedEventArgs>(downloader_CourseDownloaded);
                    downloader.StartDownload();
                }
                // Raised after every StartDownload call returns; this method does not wait for any
                // CourseUpdated event.
                OnUpdateFinished(new CourseUpdateFinishedEventArgs(true, Constants.Hint_UpdateFinished));
            }
        }

        /// <summary>
        /// Copies the success flag, message and course from the download result into the update
        /// event.
        /// </summary>
        private void downloader_CourseDownloaded(object sender, Events.CourseDownloadedEventArgs e)
        {
            OnCourseUpdated(new CourseUpdatedEventArgs(e.Success, e.Message, e.Course));
        }

        public event EventHandler<CourseUpdatedEventArgs> CourseUpdated;

        protected virtual void OnCourseUpdated(CourseUpdatedEventArgs e)
        {
            if (CourseUpdated != null)
            {
                CourseUpdated(this, e);
            }
        }

        public event EventHandler<CourseUpdateFinishedEventArgs> UpdateFinished;

        protected virtual void OnUpdateFinished(CourseUpdateFinishedEventArgs e)
        {
            if (UpdateFinished != null)
            {
                UpdateFinished(this, e);
            }
        }
    }
}
