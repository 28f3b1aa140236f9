// Added: the base of the applications' typed containers (EpuContainer, TomographyContainer), written from its callers.
using Applications.SciencesAppsShared.Infrastructure.Common;
using Applications.SciencesAppsShared.RuntimeChecks.BusinessLogic.Interfaces;
using Microsoft.Practices.Unity;
using Prism.Modularity;

namespace Applications.SciencesAppsShared.ShellWpf.Common.UnityExtensions
{
    /// <summary>
    /// The container proxy that an application's own container derives: registrations go through
    /// <see cref="UnityContainerProxy"/>, and each getter resolves from the wrapped container.
    /// </summary>
    public class ApplicationUnityContainerProxy : UnityContainerProxy, IApplicationUnityContainerProxy
    {
        public ApplicationUnityContainerProxy(IUnityContainer container) : base(container)
        {
        }

        public IModuleManager GetModuleManager()
        {
            return GetResolvedType<IModuleManager>();
        }

        public IRuntimeChecksManager GetRuntimeChecksManager()
        {
            return GetResolvedType<IRuntimeChecksManager>();
        }

        protected T GetResolvedType<T>()
        {
            return Resolve<T>();
        }
    }
}
