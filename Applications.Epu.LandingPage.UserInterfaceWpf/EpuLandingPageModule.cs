using System;
using Applications.Epu.LandingPage.BusinessLogic;
using Microsoft.Practices.Unity;
using Prism.Modularity;

namespace Applications.Epu.LandingPage.UserInterfaceWpf
{
    /// <summary>
    /// EPU's landing page: it registers the one landing page data service that the shell initializes. The landing
    /// page's views are in no part.
    /// </summary>
    public class EpuLandingPageModule : IModule
    {
        private IUnityContainer Container { get; }

        public EpuLandingPageModule(IUnityContainer container)
        {
            Container = container ?? throw new ArgumentNullException(nameof(container));
        }

        public void Initialize()
        {
            Container.RegisterType<IEpuLandingPageDataService, EpuLandingPageDataService>(new ContainerControlledLifetimeManager());
        }
    }
}
