using System;
using System.IO;
using System.Threading;
using Applications.SciencesAppsShared.Infrastructure.Common;
using Applications.SciencesAppsShared.Infrastructure.Common.Services;
using Applications.SciencesAppsShared.InfrastructureWpf.Controller.BusyStatus;
using Applications.SciencesAppsShared.TrafficLight.BusinessLogic;
using Applications.SciencesAppsShared.TrafficLight.BusinessLogic.Interfaces;
using Applications.SciencesAppsShared.TrafficLight.BusinessLogic.Providers;
using Applications.SciencesAppsShared.Types.Helpers;
using Applications.SciencesAppsShared.Types.MicroscopeConfig;
using JalsaFen.Core.Utilities.Dispatchers;
using JalsaFen.Core.Utilities.Dispose;
using JalsaFen.Core.Utilities.Interfaces;
using Microsoft.Practices.Unity;
using Prism.Modularity;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;

namespace Applications.Epu.InfrastructureWpf
{
    /// <summary>
    /// The module that every other EPU module depends on: it registers the program's services, one shared instance
    /// each, over the instrument that the shell's instrument provider hands out (offline, the program's offline
    /// instrument), and the offline traffic light.
    /// </summary>
    public class EpuInfrastructureModule : IModule
    {
        private IUnityContainer Container { get; }

        public EpuInfrastructureModule(IUnityContainer container)
        {
            Container = container ?? throw new ArgumentNullException(nameof(container));
        }

        /// <summary>
        /// The file that holds the microscope settings presets.
        /// </summary>
        public static string MicroscopeSettingsFilePath =>
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "EPU", "MicroscopeSettings.xml");

        public void Initialize()
        {
            Container.RegisterInstance(SynchronizationContext.Current ?? new SynchronizationContext());
            Container.RegisterType<IStatusUpdateService, StatusUpdateService>(new ContainerControlledLifetimeManager());
            Container.RegisterType<IInstrumentLockService, InstrumentLockService>(new ContainerControlledLifetimeManager());
            Container.RegisterType<IMicroscopeService, MicroscopeService>(new ContainerControlledLifetimeManager());
            Container.RegisterType<ITaskExecutionService, TaskExecutionService>(new ContainerControlledLifetimeManager());
            Container.RegisterType<IMicroscopeSettingsRevisor, MicroscopeSettingsRevisor>(new ContainerControlledLifetimeManager());
            Container.RegisterInstance<IModuleConfigurationService<MicroscopeSettings>>(new ModuleConfigurationService<MicroscopeSettings>(MicroscopeSettingsFilePath));
            Container.RegisterType<IMicroscopeConfigRepository, MicroscopeConfigRepository>(new ContainerControlledLifetimeManager());
            Container.RegisterType<IMicroscopeSettingsValidator<MicroscopeSettings>, MicroscopeSettingsValidator<MicroscopeSettings>>(new ContainerControlledLifetimeManager());
            Container.RegisterType<IBusyStatusController, BusyStatusController>(new ContainerControlledLifetimeManager());
            // No part simulates acquisitions for EPU: the modules that take a test image service get none.
            Container.RegisterType<IAcquireTestImageService>(new InjectionFactory(_ => null));

            // The live traffic light client is in no part: offline, the traffic light shows the offline provider.
            if (OfflineApplicationHelper.IsOffline())
            {
                var disposeStack = new DisposeStack();
                Container.RegisterInstance<IDisposeStack>(disposeStack);
                var factory = new OfflineTrafficLightClientFactory(new Dispatcher(disposeStack, "TrafficLight", "TrafficLight", ApartmentState.MTA));
                Container.RegisterInstance<ITrafficLightClientFactory>(factory);
                Container.RegisterInstance<ITrafficLightService>(new TrafficLightService(factory.CreateTrafficLightClient()));
            }
        }
    }
}
