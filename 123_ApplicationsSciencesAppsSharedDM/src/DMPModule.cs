/*
 * Prism module that fills the Unity container for the DMP user interface and attaches one view to
 * a region. Initialize runs a fixed sequence: service and factory registrations, an empty task
 * step, view models, views, then a virtual hook for subclasses. Service registration picks one of
 * three setups from DMPGeneralSettings: DMPEnabled wires real camera-offload and HTTP-backed
 * proxies with the AppConnect login, OfflineDMP keeps the camera-offload proxies but simulates
 * activity entities with an offline login, and otherwise only simulated entities and
 * DMPOfflineService are used. Every setup ends by resolving one offloading handler and handing it
 * to the microscope service.
 */
namespace Applications.SciencesAppsShared.DMP.UserInterfaceWpf
{
    using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces;
    using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Activities;
    using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Configuration;
    using Applications.SciencesAppsShared.DMP.BusinessLogic.Models;
    using Applications.SciencesAppsShared.DMP.BusinessLogic.Models.Activities;
    using Applications.SciencesAppsShared.DMP.BusinessLogic.Offline;
    using Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Configuration;
    using Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Helpers;
    using Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Interfaces;
    using Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Offline;
    using Applications.SciencesAppsShared.DMP.UserInterfaceWpf.ViewModels;
    using Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Views;
    using Applications.SciencesAppsShared.Infrastructure.Common.AcquisitionSimulation;
    using CameraOffloadService.Interfaces;
    using CameraOffloadService.Interfaces.Proxies;
    using CameraOffloadService.Proxies;
    using CameraOffloadService.Proxies.Helpers;
    using Core.Shared.DMPProxies.DMPv2.Interfaces;
    using Core.Shared.DMPProxies.DMPv2.Models;
    using Core.Shared.DMPProxies.Interfaces;
    using Core.Shared.DMPProxies.Services;
    using Core.Shared.DMPProxies.Simulation;
    using Core.Shared.Utilities.Generics;
    using Rendario.Applications.Common.Omp.Interface;
    using Rendario.Applications.Common.Services;
    using Microsoft.Practices.Unity;
    using Prism.Modularity;
    using Prism.Regions;
    using System;
    using JalsaFen.Core.Utilities.Extensions;

    /// <inheritdoc />
    /// <summary>
    /// Module to load data management plan wpf ui.
    /// </summary>
    public class DMPModule : IModule
    {
        /// <summary>
        /// Protected so a subclass overriding InitializeApplicationDependent can add its own
        /// registrations to the same container.
        /// </summary>
        protected IUnityContainer Container { get; }
        private IRegionManager RegionManager { get; }
        private IMicroscopeService MicroscopeService { get; }
        private IAcquireTestImageService TestImageService { get; }
        /// <summary>
        /// The first three arguments go through ThrowWhenNull; the test-image service is stored as
        /// given and may be null.
        /// </summary>
        public DMPModule(IUnityContainer container,
                         IRegionManager regionManager,
                         IMicroscopeService microscopeService,
                         IAcquireTestImageService testImageService)
        {
            Container = container.ThrowWhenNull(nameof(container));
            RegionManager = regionManager.ThrowWhenNull(nameof(regionManager));
            MicroscopeService = microscopeService.ThrowWhenNull(nameof(microscopeService));
            TestImageService = testImageService;
        }

        public void Initialize()
        {
            RegisterFactoriesAndServices();
            RegisterTasks();
            RegisterViewModels();
            RegisterViews();

            // The subclass hook runs last, so it can replace or build on any registration made by
            // the four steps before it, since a later Unity registration for the same type wins.
            InitializeApplicationDependent();
        }

        /// <summary>
        /// Empty by default; a subclass overrides it to add application-specific setup after the
        /// shared registrations.
        /// </summary>
        protected virtual void InitializeApplicationDependent()
        {
        }

        /// <summary>
        /// DMPEnabled is checked first, so it wins when both flags are set. Every branch registers
        /// IDMPLoginModel, IDMPEntities, IDMPServiceLicenseConfiguration, IDMPService,
        /// IDMPDialogViewModelFactory and IDMPAcquisitionRunActivities as container singletons;
        /// only the two offline branches add IDMPLoginUserControlFactory, and only the enabled
        /// branch adds IDMPAppConnectLoginModel.
        /// </summary>
        private void RegisterFactoriesAndServices()
        {
            // online mode if enabled
            if (DMPGeneralSettings.DMPEnabled)
            {
                RegisterCOSProxies();
                RegisterDMPProxies();

                // ContainerControlledLifetimeManager makes the mapping a singleton: the first
                // Resolve builds the object and later ones return that same object.
                Container.RegisterType<IDMPLoginModel, DMPAppConnectLoginModel>(new ContainerControlledLifetimeManager());
                Container.RegisterType<IDMPAppConnectLoginModel, DMPAppConnectLoginModel>(new ContainerControlledLifetimeManager());
                Container.RegisterType<IDMPDialogViewModelFactory, DMPAppConnectDialogViewModelFactory>(new ContainerControlledLifetimeManager());
                Container.RegisterType<IDMPEntities, DMPEntitiesV2>(new ContainerControlledLifetimeManager());

                Container.RegisterType<IDMPServiceLicenseConfiguration, DMPServiceLicenseConfigurationOnline>(new ContainerControlledLifetimeManager());

                Container.RegisterType<IDMPService, DMPService>(new ContainerControlledLifetimeManager());
                Container.RegisterType<IDMPAcquisitionRunActivities, DMPAcquisitionRunActivities>(new ContainerControlledLifetimeManager());
            }

            // Online but simulated
            else if (DMPGeneralSettings.OfflineDMP)
            {
                RegisterCOSProxies();
                RegisterDMPProxies(simulated: true);

                Container.RegisterType<IDMPLoginModel, DMPOfflineLoginModel>(new ContainerControlledLifetimeManager());
                Container.RegisterType<IDMPEntities, DMPEntitiesV2>(new ContainerControlledLifetimeManager());

                Container.RegisterType<IDMPServiceLicenseConfiguration, DMPServiceLicenseConfigurationOffline>(new ContainerControlledLifetimeManager());
                Container.RegisterType<IDMPService, DMPService>(new ContainerControlledLifetimeManager());

                Container.RegisterType<IDMPDialogViewModelFactory, DMPOfflineDialogViewModelFactory>(new ContainerControlledLifetimeManager());
                Container.RegisterType<IDMPLoginUserControlFactory, DMPOfflineLoginUserControlFactory>(new ContainerControlledLifetimeManager());

                Container.RegisterType<IDMPAcquisitionRunActivities, DMPAcquisitionRunActivities>(new ContainerControlledLifetimeManager());
            }
            else
            {
                // Unlike the other branches, no camera-offload proxies or schedulers are
                // registered here, so the container has no ICameraOffload mapping in this mode,
                // and IDMPService maps to DMPOfflineService instead of DMPService.
                RegisterDMPProxies(simulated: true);

                Container.RegisterType<IDMPLoginModel, DMPOfflineLoginModel>(new ContainerControlledLifetimeManager());
                Container.RegisterType<IDMPEntities, DMPEntitiesV2>(new ContainerControlledLifetimeManager());

                Container.RegisterType<IDMPServiceLicenseConfiguration, DMPServiceLicenseConfigurationOffline>(new ContainerControlledLifetimeManager());
                Container.RegisterType<IDMPService, DMPOfflineService>(new ContainerControlledLifetimeManager());

                Container.RegisterType<IDMPDialogViewModelFactory, DMPOfflineDialogViewModelFactory>(new ContainerControlledLifetimeManager());
                Container.RegisterType<IDMPLoginUserControlFactory, DMPOfflineLoginUserControlFactory>(new ContainerControlledLifetimeManager());

                Container.RegisterType<IDMPAcquisitionRunActivities, DMPAcquisitionRunActivities>(new ContainerControlledLifetimeManager());
            }

            // Registered without a lifetime manager, so each Resolve creates a new
            // DMPPortalLauncher.
            Container.RegisterType<IDMPPortalLauncher, DMPPortalLauncher>();

            // Runs after the branch above, so any of those registrations the handler's constructor
            // asks for are already in place when it is resolved.
            RegisterOffloadingHandler();
        }

        /// <summary>
        /// Builds both camera-offload proxies from one ProxyFactory against the same host and port
        /// from DMPGeneralSettings, then layers the schedulers and keep-alive objects on their run
        /// members. The Resolve calls below depend on the RegisterInstance calls above them, so the
        /// registrations can't be moved after the resolves.
        /// </summary>
        private void RegisterCOSProxies()
        {
            ProxyFactory factory = new ProxyFactory();
            CameraOffloadProxy cameraOffloadProxy = factory.Get<CameraOffloadProxy>(DMPGeneralSettings.CameraOffloadServiceHostName,
                                                                                    DMPGeneralSettings.CameraOffloadServicePortNumber);
            Container.RegisterInstance<ICameraOffload>(cameraOffloadProxy);
            // RegisterInstance without an explicit type argument registers under each property's
            // declared type; the scheduler and keep-alive construction below resolves the run and
            // run-updates interfaces and needs these instances already in the container.
            Container.RegisterInstance(cameraOffloadProxy.AcquisitionRun);
            Container.RegisterInstance(cameraOffloadProxy.PreparationRun);

            CameraOffloadUpdatesProxy cameraOffloadUpdatesProxy = factory.Get<CameraOffloadUpdatesProxy>(DMPGeneralSettings.CameraOffloadServiceHostName,
                                                                                                         DMPGeneralSettings.CameraOffloadServicePortNumber);
            Container.RegisterInstance<ICameraOffloadUpdates>(cameraOffloadUpdatesProxy);
            Container.RegisterInstance(cameraOffloadUpdatesProxy.AcquisitionRun);
            Container.RegisterInstance(cameraOffloadUpdatesProxy.PreparationRun);

            // Each scheduler pairs a run object with its matching updates object, acquisition with
            // acquisition and preparation with preparation.
            Container.RegisterInstance<ICameraOffloadJobScheduler>(new CameraOffloadJobScheduler(Container.Resolve<ICameraOffloadAcquisitionRun>(),
                                                                                                 Container.Resolve<ICameraOffloadAcquisitionRunUpdates>()));
            Container.RegisterInstance<IAcquisitionRunActivityScheduler>(new AcquisitionRunActivityScheduler(Container.Resolve<ICameraOffloadAcquisitionRun>(),
                                                                                                             Container.Resolve<ICameraOffloadAcquisitionRunUpdates>()));
            Container.RegisterInstance<IRegisterPreparationImageScheduler>(new RegisterPreparationImageScheduler(Container.Resolve<ICameraOffloadPreparationRun>(),
                                                                                                                 Container.Resolve<ICameraOffloadPreparationRunUpdates>()));

            // Stores the same scheduler instance the container now returns in AccessPoint's static
            // Instance, so code reading AccessPoint and code resolving from the container share
            // one object.
            AccessPoint<ICameraOffloadJobScheduler>.Instance = Container.Resolve<ICameraOffloadJobScheduler>();
            Container.RegisterInstance<IKeepAcquisitionRunAliveThread>(new KeepAcquisitionRunAliveThread(Container.Resolve<ICameraOffloadAcquisitionRun>(), TimeSpan.FromMinutes(10)));
            Container.RegisterInstance<IKeepPreparationRunAliveThread>(new KeepPreparationRunAliveThread(Container.Resolve<ICameraOffloadPreparationRun>(), TimeSpan.FromMinutes(1)));
        }

        /// <summary>
        /// With simulated set, only SimulatedDMPActivityEntities is registered and no HTTP client
        /// exists; otherwise the HTTP client is registered first because DMPActivityEntities is
        /// built from the resolved client together with the aggregator and activities URLs.
        /// </summary>
        private void RegisterDMPProxies(bool simulated = false)
        {
            if (simulated)
            {
                Container.RegisterInstance<IDMPActivityEntities>(new SimulatedDMPActivityEntities(100));
            }
            else
            {
                // DMP V2 supporting only
                Container.RegisterInstance<IDMPHttpClientv2>(new DMPHttpClientv2());

                Container.RegisterInstance<IDMPActivityEntities>(new DMPActivityEntities(DMPGeneralSettings.AggregatorURL,
                                                                                         DMPGeneralSettings.ActivitiesURL,
                                                                                         Container.Resolve<IDMPHttpClientv2>()));
            }
        }

        private void RegisterTasks()
        {
        }

        private void RegisterViewModels()
        {
            // Singleton registration of the concrete type, so every DMPLoggedInView the container
            // builds shares one DMPLoggedInUserViewModel.
            Container.RegisterType<DMPLoggedInUserViewModel>(new ContainerControlledLifetimeManager());
            Container.RegisterType<IDMPSessionViewModel, DMPSessionViewModel>(new ContainerControlledLifetimeManager());
        }

        private void RegisterViews()
        {
            // nameof yields the plain string DMPLoginRegion; Prism creates DMPLoggedInView through
            // the container when a region with that name is shown, which is how the view's
            // constructor receives its view model.
            RegionManager.RegisterViewWithRegion(nameof(RegionNameConstants.RegionNames.DMPLoginRegion), typeof(DMPLoggedInView));
        }

        private void RegisterOffloadingHandler()
        {
            // Transient registration, but it is resolved only once here and that single instance
            // goes to the microscope service and, when present, to the test-image service.
            Container.RegisterType<IOffloadingHandler, DMPOffloadingHandler>();
            IOffloadingHandler handler = Container.Resolve<IOffloadingHandler>();
            MicroscopeService.RegisterOffloadingHandler(handler);

            // The type pattern is false both for null and for a service that doesn't implement
            // ISampleGeneratingAcquireTestImageService; in either case the handler goes only to
            // the microscope service.
            if (TestImageService is ISampleGeneratingAcquireTestImageService acquisitionService)
            {
                acquisitionService.RegisterOffloadingHandler(handler);
            }
        }
    }
}
