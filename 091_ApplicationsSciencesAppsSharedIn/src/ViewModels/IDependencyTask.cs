using System;

namespace Applications.SciencesAppsShared.InfrastructureWpf.ViewModels
{
    /// <summary>
    /// A task that others depend on; it tells when it turns ready (true) or not ready (false).
    /// </summary>
    public interface IDependencyTask
    {
        event EventHandler<Rendario.EventArgs<bool>> DependencyUpdated;
    }
}
