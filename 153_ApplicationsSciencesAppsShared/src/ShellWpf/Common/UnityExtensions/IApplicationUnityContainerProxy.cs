using Applications.SciencesAppsShared.Infrastructure.Common;
using Applications.SciencesAppsShared.RuntimeChecks.BusinessLogic.Interfaces;
using Prism.Modularity;

namespace Applications.SciencesAppsShared.ShellWpf.Common.UnityExtensions
{
    /// <summary>
    /// The application's container proxy, with the typed getters that every science app's shell uses.
    /// </summary>
    public interface IApplicationUnityContainerProxy : IUnityContainerProxy
    {
        IModuleManager GetModuleManager();

        IRuntimeChecksManager GetRuntimeChecksManager();
    }
}
