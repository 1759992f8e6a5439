/*
 * Asks the data service for the root package URL, then downloads that file synchronously into the
 * app data folder under the program-category file name. The file is then parsed as a
 * ProgramCategoryModel through FileHelper.Load.
 */
namespace JalnoRen.UI.Client
{
    using System;
    using JalnoRen.UI.DataService;
    using System.Net;
    using JalnoRen.Model;

    public class RootPkgDownloader
    {
        public event EventHandler RootPkgDownloaded;
        protected virtual void OnRootPkgDownloaded()
        {
            // An event with no subscribers is null, so it is checked before raising.
            if (RootPkgDownloaded != null)
			{
                RootPkgDownloaded(this, EventArgs.Empty);
			}
        }

        public RootPkgDownloader()
        {
        }

        /// <summary>
        /// Blocks the calling thread until root.pkg is downloaded and loaded. A null URL from
        /// the service throws with CannotDownloadCourse.
        /// </summary>
        public void StartDownload()
        {
            DataServiceClient dsc = UIHelper.GetDataServiceClient();
            string rootPkgUrl = dsc.GetRootPkgUrl();
            if (rootPkgUrl == null)
            {
                throw new Exception(Constants.CannotDownloadCourse);
            }

            using (WebClient client = new WebClient())
            {
                string fileName = Constants.File_ProgramCategory;
                string fullFileName = FileHelper.AppDataPath + "\\" + fileName;
                // The Uri constructor throws if the service returns a string that is not a valid
                // absolute URI.
                Uri serverUri = new Uri(rootPkgUrl);
                client.DownloadFile(serverUri, fullFileName);
                ProgramCategoryModel root = FileHelper.Load<ProgramCategoryModel>(fullFileName);
            }
        }
    }
}
