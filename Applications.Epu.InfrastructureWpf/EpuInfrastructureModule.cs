using System;
using System.IO;
using System.Linq;
using System.Threading;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces;
using Applications.SciencesAppsShared.HealthMonitoring;
using Applications.SciencesAppsShared.HealthMonitoring.Events;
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
using JalsaFen.Core.Utilities.Process;
using Microsoft.Practices.Unity;
using Prism.Modularity;
using Rendario.Applications.Common.CalibrationsAccess;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Types;

namespace Applications.Epu.InfrastructureWpf
{
    /// <summary>
    /// The module that every other EPU module depends on: it registers the program's services, one shared instance
    /// each, over the instrument that the shell's instrument provider hands out (offline, the program's offline
    /// instrument), the helpers and calibrations that the start-up checks take, the services that the DMP and tools
    /// modules take, health monitoring, and the offline traffic light.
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

        /// <summary>
        /// The presets that EPU's screens name, which its microscope settings always hold: the atlas (its optics
        /// alignment), the hole/eucentric preset (the optics optimization) and the data acquisition (the anchor preset).
        /// </summary>
        public static readonly string[] PresetNames = { "Atlas", "Hole/Eucentric", "Data Acquisition" };

        /// <summary>
        /// The cameras that EPU acquires with: the Ceta and Falcon cameras, bottom-mounted and behind the energy filter.
        /// </summary>
        public static readonly string[] AllowedCameras = { "BM-Ceta", "BM-Falcon", "EF-CCD", "EF-Falcon" };

        public void Initialize()
        {
            Container.RegisterInstance(SynchronizationContext.Current ?? new SynchronizationContext());
            Container.RegisterType<IStatusUpdateService, StatusUpdateService>(new ContainerControlledLifetimeManager());
            Container.RegisterType<IInstrumentLockService, InstrumentLockService>(new ContainerControlledLifetimeManager());
            Container.RegisterType<IMicroscopeService, MicroscopeService>(new ContainerControlledLifetimeManager());
            Container.RegisterType<ITaskExecutionService, TaskExecutionService>(new ContainerControlledLifetimeManager());
            Container.RegisterType<IMicroscopeSettingsRevisor, MicroscopeSettingsRevisor>(new ContainerControlledLifetimeManager());
            Container.RegisterInstance<IModuleConfigurationService<MicroscopeSettings>>(new ModuleConfigurationService<MicroscopeSettings>(MicroscopeSettingsFilePath, PresetNames));
            // EPU's presets are made without a camera: when the presets are first asked for, each without one takes the first
            // camera that the instrument has and EPU allows, set as the acquisition and optics screen sets it.
            Container.RegisterType<IMicroscopeConfigRepository>(new ContainerControlledLifetimeManager(), new InjectionFactory(c =>
            {
                var presets = c.Resolve<MicroscopeConfigRepository>();
                var camera = c.Resolve<IMicroscopeService>().GetAvailableCameraDetectorNames(null, MagnificationSeries.Regular)
                    .FirstOrDefault(c.Resolve<IAllowedCamerasHelper>().CheckIfTheCameraIsAllowed);
                presets.SetMicroscopeSetting(PresetNames.Where(preset => !presets.HasMicroscopeSetting(preset, MicroscopeConfigPropertyKeys.CameraName)),
                    MicroscopeConfigPropertyKeys.CameraName, camera);
                return presets;
            }));
            Container.RegisterType<IMicroscopeSettingsValidator<MicroscopeSettings>, MicroscopeSettingsValidator<MicroscopeSettings>>(new ContainerControlledLifetimeManager());
            Container.RegisterType<IBusyStatusController, BusyStatusController>(new ContainerControlledLifetimeManager());
            Container.RegisterType<IDirectoryAccessChecker, DirectoryAccessChecker>(new ContainerControlledLifetimeManager());
            Container.RegisterType<IProcessHelper, ProcessHelper>(new ContainerControlledLifetimeManager());
            Container.RegisterInstance<IAllowedCamerasHelper>(new AllowedCamerasHelper(AllowedCameras));
            Container.RegisterType<ICalibrationService, CalibrationService>(new ContainerControlledLifetimeManager());
            Container.RegisterType<IMicroscopeImagingContextProxy, MicroscopeImagingContextProxy>(new ContainerControlledLifetimeManager());
            Container.RegisterInstance<IApplicationInfo>(new ApplicationInfo("EPU", "EPU"));
            Container.RegisterType<IFileSystemProvider, FileSystemProvider>(new ContainerControlledLifetimeManager());
            Container.RegisterType<IDMPDatasetTypeProvider, EpuDMPDatasetTypeProvider>(new ContainerControlledLifetimeManager());

            // Health monitoring, which the shell starts once the modules have loaded; its events go to its log.
            var healthMonitorEvents = new ApplicationHealthMonitorEvents();
            Container.RegisterInstance<IHealthMonitorPreparationEvents>(healthMonitorEvents);
            Container.RegisterInstance<IHealthMonitorExecutionEvents>(healthMonitorEvents);
            Container.RegisterInstance<IHealthMonitorInstrumentConfigurationEvents>(healthMonitorEvents);
            Container.RegisterType<IAppHealthMonitoringService, AppHealthMonitoringService>(new ContainerControlledLifetimeManager());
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
