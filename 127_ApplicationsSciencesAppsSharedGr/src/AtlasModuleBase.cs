using System.Threading;
using Applications.SciencesAppsShared.GridAtlas.ServiceShared;
using Applications.SciencesAppsShared.GridAtlas.ServiceShared.ClientProxy;
using Applications.SciencesAppsShared.GridAtlas.ServiceShared.Interfaces;
using Applications.SciencesAppsShared.GridAtlas.UserInterfaceWpf.Services.GenearetedSample;
using Applications.SciencesAppsShared.GridAtlas.UserInterfaceWpf.Services.SessionSetup;
using Applications.SciencesAppsShared.GridAtlas.UserInterfaceWpf.ViewModels.SessionSetup;
using Applications.SciencesAppsShared.Infrastructure.Common;
using Grpc.Core;
using Microsoft.Practices.Unity;
using Prism.Modularity;
using Prism.Regions;
using Rendario.Applications.Common.Services;

namespace Applications.SciencesAppsShared.GridAtlas.UserInterfaceWpf
{
    /// <summary>
    /// The grid atlas module that each product derives: it joins the screens to the grid atlas
    /// service over gRPC (the address in the app setting AtlasServiceAddress, by default the
    /// service's own 127.0.0.1:50051) and registers the session setup and sample services and view
    /// models; the product registers its screening task view model.
    /// </summary>
    public abstract class AtlasModuleBase : IModule
    {
        public const string AtlasServiceAddressSetting = "AtlasServiceAddress";
        public const string DefaultAtlasServiceAddress = "127.0.0.1:50051";

        protected AtlasModuleBase(IUnityContainerProxy container, IRegionManager regionManager, IMicroscopeService microscopeService)
        {
            Container = container;
            RegionManager = regionManager;
            MicroscopeService = microscopeService;
        }

        protected IUnityContainerProxy Container { get; }

        protected IRegionManager RegionManager { get; }

        protected IMicroscopeService MicroscopeService { get; }

        public virtual void Initialize()
        {
            var address = new Rendario.Applications.Common.Omp.Interface.ConfigHelper().GetStringFromAppSettings(AtlasServiceAddressSetting);
            var channel = new Channel(string.IsNullOrEmpty(address) ? DefaultAtlasServiceAddress : address, ChannelCredentials.Insecure);
            Container.RegisterInstance(channel, new ContainerControlledLifetimeManager());
            Container.RegisterInstance(new ScreeningSessionSetupClientProxy(new ScreeningSetupSvc.ScreeningSetupSvcClient(channel)), new ContainerControlledLifetimeManager());
            Container.RegisterInstance(SynchronizationContext.Current ?? new SynchronizationContext());

            Container.RegisterType<IScreeningSessionSetupService, ScreeningSessionSetupServiceRemote>(new ContainerControlledLifetimeManager());
            // No test image service is handed in here: a product that simulates acquisitions registers its own.
            Container.RegisterInstance<ISampleTestImageService>(new SampleTestImageServiceRemote(null, new SampleTestImageServiceProxy(new SampleTestImageServiceSvc.SampleTestImageServiceSvcClient(channel))), new ContainerControlledLifetimeManager());
            Container.RegisterType<IScreeningSessionViewModelFactory, ScreeningSessionViewModelFactory>();
            Container.RegisterType<SessionSetupTaskViewModel>(new ContainerControlledLifetimeManager());

            RegisterScreeningTaskViewModel();
        }

        /// <summary>
        /// Registers the product's screening task view model (IScreeningTaskViewModel).
        /// </summary>
        protected virtual void RegisterScreeningTaskViewModel()
        {
        }
    }
}
