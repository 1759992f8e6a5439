/*
 * Declares only a CanExecuteChanged event, which this class never raises.
 */
using JalnoRen.UI.Events;
using System;

namespace JalnoRen.UI.Commands
{
    public class OpenProgramCommand
    {
        public event EventHandler CanExecuteChanged;
    }
}
