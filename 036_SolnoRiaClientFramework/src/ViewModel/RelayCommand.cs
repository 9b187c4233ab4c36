/*
 * Wraps a required execute action and an optional predicate as an `ICommand` for binding. Change
 * notification is forwarded to WPF's `CommandManager.RequerySuggested` rather than raised by the
 * command.
 */
using System;
using System.Windows.Input;

namespace SolnoRia.ClientFramework.ViewModel
{
    public class RelayCommand : ICommand
    {
        readonly Action<object> _execute;
        readonly Predicate<object> _canExecute;
 
        public RelayCommand(Action<object> execute)
            : this(execute, null)
        {
        }
 
        public RelayCommand(Action<object> execute, Predicate<object> canExecute)
        {
            if (execute == null)
            {
                throw new ArgumentNullException("execute");
            }
 
            _execute = execute;
            _canExecute = canExecute;
        }
 
        [System.Diagnostics.DebuggerStepThrough]
        public bool CanExecute(object parameter)
        {
            // With no predicate, the command can always execute.
            return _canExecute == null || _canExecute(parameter);
        }
 
        public event EventHandler CanExecuteChanged
        {
            // Handlers are passed straight to `CommandManager`, which triggers re-queries when
            // input changes.
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public void Execute(object parameter)
        {
            _execute(parameter);
        }
    }
}
