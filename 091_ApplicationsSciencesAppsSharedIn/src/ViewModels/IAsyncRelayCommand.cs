using System.Threading.Tasks;

namespace Applications.SciencesAppsShared.InfrastructureWpf.ViewModels
{
    /// <summary>
    /// A command whose work is asynchronous; it cannot execute again while a run is going on.
    /// </summary>
    public interface IAsyncRelayCommand : IRelayCommand
    {
        bool IsExecuting { get; }

        Task ExecuteAsync();
    }
}
