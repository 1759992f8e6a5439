/*
 * Host side of the pipeline. It wraps ICoursewareContract as the host view ICourseware, forwards
 * Initialize and Unload, and turns the native handle contract back into a FrameworkElement the
 * host can place in its own UI.
 */
using System;
using System.AddIn.Pipeline;
using System.Windows;
using renledor.Contracts;
using renledor.HostViews;

namespace renledor.HostSideAdapters
{
    /// <summary>
    /// 宿主端适配器：把契约转换为宿主视图，供CoursewareHelper使用
    /// </summary>
    [HostAdapter]
    public class CoursewareContractToViewAdapter : ICourseware
    {
        private ICoursewareContract _contract;
        //保持契约的生存期
        private ContractHandle _handle;

        public event EventHandler<TestFinishedEventArgs> TestFinished;

        public CoursewareContractToViewAdapter(ICoursewareContract contract)
        {
            _contract = contract;
            // The ContractHandle keeps the contract alive for as long as this adapter exists.
            _handle = new ContractHandle(contract);
            // The handler is registered at construction, so TestFinished can fire as soon as the
            // adapter exists. The add-in calls the handler's Handle, which calls OnTestFinished
            // here.
            _contract.AddTestFinishedHandler(new TestFinishedHandlerViewToContractAdapter(this));
        }

        internal void OnTestFinished(float score)
        {
            // If nothing has subscribed, the score is dropped.
            if (TestFinished != null)
            {
                TestFinished(this, new HostTestFinishedEventArgs(score));
            }
        }

        public void Initialize(float score, bool isTestMode)
        {
            _contract.Initialize(score, isTestMode);
        }

        public FrameworkElement GetCourseware()
        {
            return FrameworkElementAdapters.ContractToViewAdapter(_contract.GetCourseware());
        }

        public void Unload()
        {
            _contract.Unload();
        }
    }
}
