// Stand-in for Rendario.Wpf.Commands.CommandFactory of the host's WPF library: builds commands over
// methods of a view model.
using System;

namespace Rendario.Wpf.Commands
{
    public static class CommandFactory
    {
        public static UIDelegateCommand<TOwner, TParameter> CreateMethodCommand<TOwner, TParameter>(TOwner owner, Action<TParameter> execute, Func<TParameter, bool> canExecute)
        {
            return new UIDelegateCommand<TOwner, TParameter>(owner, execute, canExecute);
        }
    }
}
