using System.Windows.Input;

namespace Applications.SciencesAppsShared.InfrastructureWpf.ViewModels
{
    /// <summary>
    /// A command that a view model creates, to which conditions can be added and whose CanExecute
    /// can be re-raised.
    /// </summary>
    public interface IRelayCommand : ICommand, IModifyRelayCommand, IRaiseCanExecuteChanged
    {
    }
}
