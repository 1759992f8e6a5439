/*
 * Add-in side arguments that carry the score of a finished courseware.
 */
using System;

namespace renledor.AddInViews
{
    /// <summary>
    /// 课件完成时的参数（插件端视图）
    /// </summary>
    public abstract class TestFinishedEventArgs : EventArgs
    {
        public abstract float Score { get; }
    }
}
