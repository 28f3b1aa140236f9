using System;
using System.Windows.Input;

namespace SimplePythonPlugin.Controls.Commands
{
    /// <summary>
    /// RelayCommand with CanExecute funciton. Allow to easily UI on business state.
    /// </summary>
    public class RelayCommand : ICommand
    {
        private Action<object> execute;
        private Func<object, bool> canExecute;

        /// <summary>
        /// Handlers are attached to CommandManager.RequerySuggested, a static event that holds its
        /// subscribers only weakly, so the command re-queries whenever WPF suggests a requery, not
        /// just when RaiseCanExecuteChanged is called.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="execute">Execute function</param>
        /// <param name="canExecute">CanExecute function</param>
        public RelayCommand(Action<object> execute, Func<object, bool> canExecute = null)
        {
            this.execute = execute;
            this.canExecute = canExecute;
        }

        /// <summary>
        ///  Queries if this command can be executed.
        /// </summary>
        /// <param name="parameter">Command arg parameter</param>
        /// <returns>True if command can be executed</returns>
        public bool CanExecute(object parameter)
        {
            // A null predicate means the command is always enabled.
            return this.canExecute == null || this.canExecute(parameter);
        }

        /// <summary>
        /// Execute command without any boundary handling.
        /// </summary>
        /// <param name="parameter">Command parameter (object)</param>
        public void Execute(object parameter)
        {
            this.execute(parameter);
        }

        public void RaiseCanExecuteChanged()
        {
            // This invalidates every command in the application, not just this one, because
            // CanExecuteChanged is routed through CommandManager.
            CommandManager.InvalidateRequerySuggested();
        }
    }
}
