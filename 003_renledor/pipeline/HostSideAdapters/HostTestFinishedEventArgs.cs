/*
 * Host-side arguments that hold the score received from the add-in through the handler contract
 * and return it unchanged.
 */
using renledor.HostViews;

namespace renledor.HostSideAdapters
{
    /// <summary>
    /// 课件完成时的参数（宿主端），成绩来自插件端
    /// </summary>
    public class HostTestFinishedEventArgs : TestFinishedEventArgs
    {
        private float _score;

        public HostTestFinishedEventArgs(float score)
        {
            _score = score;
        }

        public override float Score
        {
            get { return _score; }
        }
    }
}
