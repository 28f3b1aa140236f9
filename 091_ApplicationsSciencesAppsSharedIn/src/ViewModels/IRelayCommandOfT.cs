namespace Applications.SciencesAppsShared.InfrastructureWpf.ViewModels
{
    /// <summary>
    /// A command that takes a parameter of type T, to which conditions can be added and whose
    /// CanExecute can be re-raised.
    /// </summary>
    public interface IRelayCommand<in T> : IRelayCommand
    {
    }
}
