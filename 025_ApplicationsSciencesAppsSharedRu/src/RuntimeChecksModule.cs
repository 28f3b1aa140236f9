using Applications.SciencesAppsShared.RuntimeChecks.BusinessLogic.Interfaces;
using Applications.SciencesAppsShared.RuntimeChecksWpf.Controls;
using Microsoft.Practices.Unity;
using Prism.Modularity;

namespace Applications.SciencesAppsShared.RuntimeChecksWpf
{
    /// <summary>
    /// Prism module that registers the one runtime checks manager, which the shell loads once the
    /// application is initialized.
    /// </summary>
    public class RuntimeChecksModule : IModule
    {
        private IUnityContainer Container { get; }

        public RuntimeChecksModule(IUnityContainer container)
        {
            Container = container;
        }

        public void Initialize()
        {
            Container.RegisterType<IRuntimeChecksManager, RuntimeChecksManager>(new ContainerControlledLifetimeManager());
        }
    }
}
