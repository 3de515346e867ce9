using System;
using System.Windows.Input;

namespace logger.zennevia.wpf
{
    /// <summary>
    /// A command made of an action and an optional condition. Its CanExecute is asked again
    /// whenever CommandManager.InvalidateRequerySuggested is called.
    /// </summary>
    public class GenericCommand : ICommand
    {
        private readonly Action<object> _execute;
        private readonly Predicate<object> _canExecute;

        public GenericCommand(Action<object> execute, Predicate<object> canExecute = null)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            return _canExecute == null || _canExecute(parameter);
        }

        public void Execute(object parameter)
        {
            _execute(parameter);
        }
    }
}
