using System;
using JalnoRen.UI.Client;
using JalnoRen.UI.DataService;
using JalnoRen.UI.Events;
using OrganizationActivator = JalnoRen.UI.DataService.ActivationCode;

namespace JalnoRen.UI.Client
{
    /// <summary>
    /// Sends the serial code to the data service. On success it marks the course as allowed for
    /// this user and machine code and fetches its resources. The outcome is reported through
    /// Actived.
    /// </summary>
    public class CourseActivator
    {
        private string _sn;
        public CourseActivator(string sn)
        {
            _sn = sn;
        }

        public void StartActivate()
        {
            DataServiceClient client = UIHelper.GetDataServiceClient();

            ActivationRequest request = new ActivationRequest
                                            {
                                                MCode = UIGlobal.MCode,
                                                SN = _sn,
                                                TokenString = UIGlobal.UserToken
                                            };
            ActivationResponse response = client.Activate(request);

            if (response.Code == OrganizationActivator.Success)
            {
                // Read before SetResAllowed so the message can tell a first activation from a
                // repeated one.
                bool isPrev = ResMgr.IsResAllowed(UIGlobal.UserName, UIGlobal.MCode, response.RelatedCourseUID.Value);
                ResMgr.SetResAllowed(UIGlobal.UserName, UIGlobal.MCode, response.RelatedCourseUID.Value);

                JalnoRen.Model.ProgramCategoryModel root = UIHelper.LoadProgramCategory();
                string categoryName = root.GetCourseProgramNameByCourseUID(response.RelatedCourseUID.Value);
                JalnoRen.Model.LTCourseModel course = root.GetCourseByUID(response.RelatedCourseUID.Value);
                ResMgr.DownloadResIfNot(course.CourseUID);

                if (!isPrev)
                {
                    OnActived(new ActivedEventArgs(true, response.RelatedCourseUID.Value, string.Format("您已经成功激活【{0}】", categoryName)));
                }
                else
                {
                    OnActived(new ActivedEventArgs(true, response.RelatedCourseUID.Value, string.Format("您已经激活过【{0}】，不需要重复激活", categoryName)));
                }
            }
            else
            {
                // On failure the event carries Guid.Empty and the server's own message.
                OnActived(new ActivedEventArgs(false, Guid.Empty, response.Message));
            }

            // Runs whatever the outcome. IsActived is recomputed for the course currently shown,
            // which need not be the one just activated, and the registered view is told to reload.
            Guid courseUID = ResMgr.GetLTCourseUID(UIGlobal.LibraryUID, UIGlobal.CurrentCourse.UID);
            UIGlobal.IsActived = ResMgr.IsResAllowed(UIGlobal.UserName, UIGlobal.MCode, courseUID);
            if (null != UIGlobal.CurrentViewModel)
            {
                UIGlobal.CurrentViewModel.OnCourseChanged();
            }
        }

        /// <summary>
        /// Raised synchronously on the thread that called StartActivate.
        /// </summary>
        public event EventHandler<ActivedEventArgs> Actived;
        protected virtual void OnActived(ActivedEventArgs e)
        {
            EventHandler<ActivedEventArgs> handler = Actived;
            if (null != handler) handler(this, e);
        }
    }
}
