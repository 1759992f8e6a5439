/*
 * Event arguments that carry an exception raised by a courseware. The exception is set once in the
 * constructor and is read-only afterwards.
 */
using System;

namespace renledor.Helper
{
    /// <summary>
    /// 课件发生异常时的事件参数
    /// </summary>
    public class ExceptionEventArgs : EventArgs
    {
        public ExceptionEventArgs(Exception exception)
        {
            Exception = exception;
        }

        /// <summary>
        /// 发生的异常
        /// </summary>
        public Exception Exception { get; private set; }
    }
}
