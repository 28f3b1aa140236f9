// Stand-in for Rendario.Wpf.Commands.UIDelegateCommand of the host's WPF library: a command that
// calls methods of its owner with a parameter of a given type.
using System;

namespace Rendario.Wpf.Commands
{
    public class UIDelegateCommand<TOwner, TParameter> : IUICommand
    {
        private readonly Action<TParameter> execute;
        private readonly Func<TParameter, bool> canExecute;

        public UIDelegateCommand(TOwner owner, Action<TParameter> execute, Func<TParameter, bool> canExecute)
        {
            Owner = owner;
            this.execute = execute;
            this.canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged;

        public TOwner Owner { get; private set; }

        public bool CanExecute(object parameter)
        {
            return canExecute == null || canExecute((TParameter)parameter);
        }

        public void Execute(object parameter)
        {
            execute((TParameter)parameter);
        }

        public void RaiseCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
