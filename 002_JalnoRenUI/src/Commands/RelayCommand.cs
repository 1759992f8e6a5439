/*
 * Adapts delegates to ICommand for WPF bindings: Execute forwards to the required action and
 * CanExecute to the optional predicate.
 */
using System;
using System.Windows.Input;
using System.Diagnostics;


namespace JalnoRen.UI.Commands
{
    /// <summary>
    /// 继承ICommand，用于界面命令绑定
    /// </summary>
    public class RelayCommand:ICommand
    {
        private readonly Action<object> _execute;
        private readonly Predicate<object> _canExecute;

        public RelayCommand(Action<object> execute)
            : this(execute, null)
        { }
        public RelayCommand(Action<object> execute, Predicate<object> canExecute)
        {
            // Rejecting null here lets Execute call the action without a check.
            if (null == execute)
            {
                throw new ArgumentNullException("execute");
            }
            _execute = execute;
            _canExecute = canExecute;
        }
        [DebuggerStepThrough]
        public bool CanExecute(object parameter)
        {
            // With no predicate the command is always enabled.
            return (((_canExecute == null)||(_canExecute(parameter)==true)));
        }

        public event EventHandler CanExecuteChanged
        {
            // Handlers are attached to WPF's CommandManager, so bound controls re-query CanExecute
            // whenever it suggests a requery, not only when this command changes.
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public void Execute(object parameter)
        {
            _execute(parameter);
        }
    }
}
