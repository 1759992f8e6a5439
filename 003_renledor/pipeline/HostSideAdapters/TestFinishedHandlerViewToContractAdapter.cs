/*
 * Handler contract the host passes to the add-in. When the add-in calls Handle with a score, this
 * raises TestFinished on the owning host adapter through OnTestFinished. It derives from
 * ContractBase so it can cross the boundary.
 */
using System.AddIn.Pipeline;
using renledor.Contracts;

namespace renledor.HostSideAdapters
{
    /// <summary>
    /// 宿主端的课件完成处理者：插件端完成时经契约调用，由宿主视图触发TestFinished
    /// </summary>
    public class TestFinishedHandlerViewToContractAdapter : ContractBase, ITestFinishedHandlerContract
    {
        private CoursewareContractToViewAdapter _view;

        public TestFinishedHandlerViewToContractAdapter(CoursewareContractToViewAdapter view)
        {
            _view = view;
        }

        public void Handle(float score)
        {
            _view.OnTestFinished(score);
        }
    }
}
