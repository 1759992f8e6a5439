using System;

namespace JalnoRen.UI.Commands
{
    /// <summary>
    /// Lets subscribers react to each execution as an observable sequence.
    /// </summary>
    public interface IReactiveCommand
    {
        /// <summary>
        /// Exposes an Observable that signals whenever the command
        /// has executed.
        /// </summary>
        IObservable<object> CommandExecutedStream { get; }
    }
}
