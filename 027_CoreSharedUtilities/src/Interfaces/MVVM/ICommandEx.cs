using System.Windows.Input;

namespace Core.Shared.Utilities.Interfaces.MVVM
{
    /// <summary>
    /// A command that can raise CanExecuteChanged itself and tells whether it is running.
    /// </summary>
    public interface ICommandEx : ICommand
    {
        bool IsExecuting { get; set; }

        void RaiseCanExecuteChanged();
    }
}
