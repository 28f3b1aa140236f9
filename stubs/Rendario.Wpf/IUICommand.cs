// Stand-in for Rendario.Wpf.Commands.IUICommand of the host's WPF library: a command whose
// availability its owner re-evaluates.
using System.Windows.Input;

namespace Rendario.Wpf.Commands
{
    public interface IUICommand : ICommand
    {
        void RaiseCanExecuteChanged();
    }
}
