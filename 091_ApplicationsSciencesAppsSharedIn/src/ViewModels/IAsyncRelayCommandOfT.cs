/*
 * The parameterised form of IAsyncRelayCommand: ExecuteAsync takes the typed parameter directly.
 */
using System.Threading.Tasks;

namespace Applications.SciencesAppsShared.InfrastructureWpf.ViewModels
{
    public interface IAsyncRelayCommand<in T> : IRelayCommand
    {
        bool IsExecuting { get; }

        Task ExecuteAsync(T parameter);
    }
}
