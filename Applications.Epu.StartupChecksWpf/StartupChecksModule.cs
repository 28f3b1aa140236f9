using System;
using Applications.SciencesAppsShared.StartupChecks.BusinessLogic;
using Applications.SciencesAppsShared.StartupChecks.BusinessLogic.Checks.Helpers;
using Applications.SciencesAppsShared.StartupChecks.BusinessLogic.Interfaces;
using Applications.SciencesAppsShared.StartupChecks.UserInterfaceWpf.Model;
using Microsoft.Practices.Unity;
using Prism.Modularity;

namespace Applications.Epu.StartupChecksWpf
{
    /// <summary>
    /// The start-up checks: the runner that runs them in the order of their dependencies, the folder request that
    /// the root storage path check raises, and EPU's executor with its checks list, one each.
    /// </summary>
    public class StartupChecksModule : IModule
    {
        private IUnityContainer Container { get; }

        public StartupChecksModule(IUnityContainer container)
        {
            Container = container ?? throw new ArgumentNullException(nameof(container));
        }

        public void Initialize()
        {
            Container.RegisterType<IStartupChecksRunner, StartupChecksRunner>(new ContainerControlledLifetimeManager());
            Container.RegisterType<IFolderBrowserRequestService, FolderBrowserRequestService>(new ContainerControlledLifetimeManager());
            Container.RegisterType<IExecutorChecks, EpuStartupChecksExecutor>(new ContainerControlledLifetimeManager());
        }
    }
}
