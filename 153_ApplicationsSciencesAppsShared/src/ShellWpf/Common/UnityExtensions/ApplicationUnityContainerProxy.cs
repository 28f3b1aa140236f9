// Added: the base of the applications' typed containers (EpuContainer, TomographyContainer), written from its callers:
// the container proxy with the resolving that their getters use.
using Applications.SciencesAppsShared.Infrastructure.Common;
using Microsoft.Practices.Unity;

namespace Applications.SciencesAppsShared.ShellWpf.Common.UnityExtensions
{
    public class ApplicationUnityContainerProxy : UnityContainerProxy
    {
        public ApplicationUnityContainerProxy(IUnityContainer container)
            : base(container)
        {
        }

        /// <summary>
        /// Resolves the type from the wrapped container, while resolving is allowed.
        /// </summary>
        protected T GetResolvedType<T>()
        {
            return Resolve<T>();
        }
    }
}
