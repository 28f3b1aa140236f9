using System;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Services;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Views;
using Microsoft.Practices.Unity;
using Prism.Modularity;
using Prism.Regions;

namespace Applications.Epu.GeneralTem.UserInterfaceWpf
{
    /// <summary>
    /// The general TEM services that EPU's screens use, one each: camera, dose rate, the cameras' settings revisors,
    /// the I0 preset, the projection mode switch and the presets' optics settings, the camera models and their view models' factories; and the general TEM tab (its ribbon tab, task list and task
    /// view over one tab view model) in the shell's top, left and middle regions, as the tools tab stands there. The
    /// tab's tasks stand on what no part holds yet (see 077), so none is added to it.
    /// </summary>
    public class GeneralTemModule : IModule
    {
        private IUnityContainer Container { get; }

        private IRegionManager RegionManager { get; }

        public GeneralTemModule(IUnityContainer container, IRegionManager regionManager)
        {
            Container = container ?? throw new ArgumentNullException(nameof(container));
            RegionManager = regionManager ?? throw new ArgumentNullException(nameof(regionManager));
        }

        public void Initialize()
        {
            Container.RegisterType<ICameraService, CameraService>(new ContainerControlledLifetimeManager());
            Container.RegisterType<IDoseRateService, DoseRateService>(new ContainerControlledLifetimeManager());
            Container.RegisterType<SciencesAppsShared.Types.Services.IMicroscopeOpticsService, SciencesAppsShared.Types.Services.MicroscopeOpticsService>(new ContainerControlledLifetimeManager());
            Container.RegisterType<SciencesAppsShared.Types.Services.IMicroscopeSettingsInputOptionsService, SciencesAppsShared.Types.Services.MicroscopeSettingsInputOptionsService>(new ContainerControlledLifetimeManager());
            Container.RegisterType<SciencesAppsShared.Types.Services.IOpticsSettingsService, OpticsSettingsService>(new ContainerControlledLifetimeManager());
            Container.RegisterType<SciencesAppsShared.GeneralTem.UserInterfaceWpf.Utilities.IFractionCalculator, SciencesAppsShared.GeneralTem.UserInterfaceWpf.Utilities.FractionCalculator>(new ContainerControlledLifetimeManager());
            Container.RegisterType<SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models.IDoseInformationBoundaryValueCalculator, SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models.DoseInformationBoundaryValueCalculator>(new ContainerControlledLifetimeManager());
            Container.RegisterType<SciencesAppsShared.GeneralTem.UserInterfaceWpf.Factories.ICameraModelFactory, SciencesAppsShared.GeneralTem.UserInterfaceWpf.Factories.CameraModelFactory>(new ContainerControlledLifetimeManager());
            Container.RegisterType<SciencesAppsShared.GeneralTem.UserInterfaceWpf.Factories.ICameraViewModelFactory, SciencesAppsShared.GeneralTem.UserInterfaceWpf.Factories.CameraViewModelFactory>(new ContainerControlledLifetimeManager());
            Container.RegisterType<ICetaExposureTimeRevisorService, CetaExposureTimeRevisorService>(new ContainerControlledLifetimeManager());
            Container.RegisterType<ICetaFRevisorService, CetaFRevisorService>(new ContainerControlledLifetimeManager());
            Container.RegisterType<IFalconECRevisorService, FalconECRevisorService>(new ContainerControlledLifetimeManager());
            Container.RegisterType<II0PresetService, I0PresetService>(new ContainerControlledLifetimeManager());
            Container.RegisterType<IProjectionModeSwitchRunner, ProjectionModeSwitchRunner>(new ContainerControlledLifetimeManager());

            Container.RegisterType<GeneralTemViewModel>(new ContainerControlledLifetimeManager());
            RegionManager.RegisterViewWithRegion("TopRegion", typeof(GeneralTemRibbonTabView));
            RegionManager.RegisterViewWithRegion("LeftRegion", typeof(TasksView));
            RegionManager.RegisterViewWithRegion("MiddleRegion", typeof(TaskMainView));
        }
    }
}
