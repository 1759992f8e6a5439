/*
 * Add-in side of the courseware pipeline. It wraps a courseware's add-in view as
 * ICoursewareContract, forwards Initialize and Unload, turns the courseware's WPF element into a
 * native handle contract, and passes TestFinished scores to the host's handler contract.
 */
using System;
using System.AddIn.Contract;
using System.AddIn.Pipeline;
using renledor.AddInViews;
using renledor.Contracts;

namespace renledor.AddInSideAdapters
{
    /// <summary>
    /// 插件端适配器：把课件（插件端视图）转换为契约
    /// </summary>
    [AddInAdapter]
    public class CoursewareViewToContractAdapter : ContractBase, ICoursewareContract
    {
        private ICourseware _view;
        private ITestFinishedHandlerContract _handler;
        //保持宿主端处理者的生存期
        private ContractHandle _handlerHandle;

        public CoursewareViewToContractAdapter(ICourseware view)
        {
            _view = view;
        }

        public void Initialize(float score, bool isTestMode)
        {
            _view.Initialize(score, isTestMode);
        }

        public void AddTestFinishedHandler(ITestFinishedHandlerContract handler)
        {
            _handler = handler;
            // The ContractHandle keeps the host's handler contract alive across the boundary while
            // this adapter holds it.
            _handlerHandle = new ContractHandle(handler);
            // Scores reach the host only after the host has called this method.
            _view.TestFinished += View_TestFinished;
        }

        private void View_TestFinished(object sender, TestFinishedEventArgs e)
        {
            _handler.Handle(e.Score);
        }

        public INativeHandleContract GetCourseware()
        {
            return FrameworkElementAdapters.ViewToContractAdapter(_view.GetCourseware());
        }

        public void Unload()
        {
            _view.Unload();
        }
    }
}
