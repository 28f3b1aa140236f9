/*
 * Exposes a settable flag telling whether startup initialization is running.
 */
namespace Applications.SciencesAppsShared.InfrastructureWpf.Behaviors
{
    public interface IStartupManager
    {
        bool IsInitializing { get; set; }
    }
}
