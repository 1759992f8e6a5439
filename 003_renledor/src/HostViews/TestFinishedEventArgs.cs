/*
 * Host-view arguments that report a finished courseware's score.
 */
using System;

namespace renledor.HostViews
{
    /// <summary>
    /// 课件完成时的参数（宿主视图）
    /// </summary>
    public abstract class TestFinishedEventArgs : EventArgs
    {
        public abstract float Score { get; }
    }
}
