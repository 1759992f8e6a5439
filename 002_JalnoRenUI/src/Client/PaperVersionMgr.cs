/*
 * Checks on a background thread whether the server's paper version for Constants.SchoolUID is
 * newer than the one stored through RegHelper. If it is, it downloads the root package, reloads
 * the program category and runs a CourseUpdator that pushes each updated course into ResMgr. The
 * new version is stored only once the updator reports it has finished, so a later check still sees
 * the server as newer if the update stopped early. Errors from either stage are logged with the
 * user name and otherwise swallowed.
 */
using System.ComponentModel;
using JalnoRen.Model;
using JalnoRen.UI.DataService;
using JalnoRen.UI.Events;
using NLog;

namespace JalnoRen.UI.Client
{
    public class PaperVersionMgr
    {
        /// <summary>
        /// Read once through RegHelper at construction and not refreshed after SetPaperVersion.
        /// </summary>
        private int _currentPaperVersion;
        public PaperVersionMgr()
        {
            _currentPaperVersion = RegHelper.GetPaperVersion();
        }

        public void Start()
        {
            BackgroundWorker checker = new BackgroundWorker();
            checker.DoWork += (sender, args) =>
            {
                int paperVersion = 0;

                // 从服务器获取信息
                try
                {
                    DataServiceClient client = UIHelper.GetDataServiceClient();
                    paperVersion = client.GetPaperVersionNumber(Constants.SchoolUID);
                }
                catch (System.Exception e)
                {
                    LogManager.GetCurrentClassLogger().ErrorException(string.Format("Error when check course versions, username is {0}", UIGlobal.UserName), e);
                }

                // If the fetch failed, paperVersion is still 0, so nothing is downloaded unless
                // the stored version is negative.
                if (paperVersion > _currentPaperVersion)
                {
                    try
                    {
                        // 下载ProgramCategory
                        RootPkgDownloader downloader = new RootPkgDownloader();
                        downloader.StartDownload();
                        ProgramCategoryModel root = UIHelper.LoadProgramCategory();

                        CourseUpdator updator = new CourseUpdator();
                        updator.CourseUpdated += (o, updated) => ResMgr.UpdateCourse(updated.Course);
                        updator.UpdateFinished += delegate
                                                      {
                                                          RegHelper.SetPaperVersion(paperVersion);
                                                      };
                        updator.StartUpdate();
                    }
                    catch (System.Exception e)
                    {
                        LogManager.GetCurrentClassLogger().ErrorException(string.Format("Error when check course versions, username is {0}", UIGlobal.UserName), e);
                    }
                }
            };
            checker.RunWorkerAsync();
        }
    }
}
