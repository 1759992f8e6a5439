namespace JalnoRen.UI.Events
{
    using JalnoRen.UI.Events;
    using System;
    using System.Windows;

    /// <summary>
    /// Carries no data; raising the event is itself the signal.
    /// </summary>
    public class ActivationEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ActivationEventArgs"/> class.
        /// </summary>
        public ActivationEventArgs()
        {
        }
    }
}
