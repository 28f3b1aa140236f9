using System;
using System.Collections.Generic;
using Applications.SciencesAppsShared.General.UserInterface.Models;
using Applications.SciencesAppsShared.General.UserInterface.ViewModels.AcquisitionAndOpticsSettings;
using Applications.SciencesAppsShared.GeneralTem.Common.Services;
using Applications.SciencesAppsShared.GeneralTem.UseCases.AtlasOpticsAlignment;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models.AcquisitionAndOpticsSettings;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Services;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels.AcquisitionAndOpticsSettings;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Views;
using Applications.SciencesAppsShared.GeneralTem.UseCases;
using Applications.SciencesAppsShared.Infrastructure.Common;
using Applications.SciencesAppsShared.InfrastructureWpf.Models;
using Applications.SciencesAppsShared.InfrastructureWpf.Utils;
using Applications.SciencesAppsShared.Types;
using Applications.SciencesAppsShared.Types.Helpers;
using Microsoft.Practices.Unity;
using Prism.Modularity;
using Prism.Regions;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;
using AcquireImageTaskFactory = Rendario.Applications.Common.Tasks.AcquireImageTaskFactory;
using IAcquireImageTaskFactory = Rendario.Applications.Common.Tasks.IAcquireImageTaskFactory;
using IAutomateColumnValvesService = Rendario.Applications.Common.Tasks.IAutomateColumnValvesService;

namespace Applications.Epu.GeneralTem.UserInterfaceWpf
{
    /// <summary>
    /// The general TEM services that EPU's screens use, one each: camera, dose rate, the fractionation configuration, the cameras' settings revisors,
    /// the I0 preset, the projection mode switch and the presets' optics settings, the camera models and their view models' factories; and the general TEM tab (its ribbon tab, task list and task
    /// view over one tab view model) in the shell's top, left and middle regions, as the tools tab stands there; the
    /// screens of the calibrations, the atlas optics alignment, the acquisition and optics settings, the image filters
    /// and the phase plate activation, each with its task and view model; the reference correction's task model, with its
    /// measurements and store, and the auto-functions that its screen runs; the optimized position task with its view models. No part says how the tab lists its tasks, so
    /// none is added to it.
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

        /// <summary>
        /// The file that holds the image filter presets.
        /// </summary>
        public static string ImageFiltersSettingsFilePath =>
            System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "EPU", "ImageFiltersSettings.xml");

        /// <summary>
        /// The file that holds the phase plate settings.
        /// </summary>
        public static string PhasePlateSettingsFilePath =>
            System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "EPU", "PhasePlateSettings.xml");

        /// <summary>
        /// The file that holds the system configuration parameters.
        /// </summary>
        public static string SystemConfigurationParametersFilePath =>
            System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "EPU", "SystemConfigurationParameters.xml");

        public void Initialize()
        {
            Container.RegisterType<ICameraService, CameraService>(new ContainerControlledLifetimeManager());
            Container.RegisterType<IDoseRateService, DoseRateService>(new ContainerControlledLifetimeManager());
            Container.RegisterType<SciencesAppsShared.Types.Services.IMicroscopeOpticsService, SciencesAppsShared.Types.Services.MicroscopeOpticsService>(new ContainerControlledLifetimeManager());
            Container.RegisterType<SciencesAppsShared.Types.Services.IMicroscopeSettingsInputOptionsService, SciencesAppsShared.Types.Services.MicroscopeSettingsInputOptionsService>(new ContainerControlledLifetimeManager());
            Container.RegisterType<SciencesAppsShared.Types.Services.IOpticsSettingsService, OpticsSettingsService>(new ContainerControlledLifetimeManager());
            // The dose per pixel of one fraction; no part gives the cameras' dose ranges, so the dose bounds keep theirs.
            Container.RegisterInstance<IFractionationConfiguration>(new FractionationConfiguration(1.0, new Dictionary<string, FractionationCameraConfiguration>()));
            Container.RegisterType<SciencesAppsShared.GeneralTem.UserInterfaceWpf.Utilities.IFractionCalculator, SciencesAppsShared.GeneralTem.UserInterfaceWpf.Utilities.FractionCalculator>(new ContainerControlledLifetimeManager());
            Container.RegisterType<SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models.IDoseInformationBoundaryValueCalculator, SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models.DoseInformationBoundaryValueCalculator>(new ContainerControlledLifetimeManager());
            Container.RegisterType<SciencesAppsShared.GeneralTem.UserInterfaceWpf.Factories.ICameraModelFactory, SciencesAppsShared.GeneralTem.UserInterfaceWpf.Factories.CameraModelFactory>(new ContainerControlledLifetimeManager());
            Container.RegisterType<SciencesAppsShared.GeneralTem.UserInterfaceWpf.Factories.ICameraViewModelFactory, SciencesAppsShared.GeneralTem.UserInterfaceWpf.Factories.CameraViewModelFactory>(new ContainerControlledLifetimeManager());
            Container.RegisterType<ICetaExposureTimeRevisorService, CetaExposureTimeRevisorService>(new ContainerControlledLifetimeManager());
            Container.RegisterType<ICetaFRevisorService, CetaFRevisorService>(new ContainerControlledLifetimeManager());
            Container.RegisterType<IFalconECRevisorService, FalconECRevisorService>(new ContainerControlledLifetimeManager());
            Container.RegisterType<II0PresetService, I0PresetService>(new ContainerControlledLifetimeManager());
            Container.RegisterType<IProjectionModeSwitchRunner, ProjectionModeSwitchRunner>(new ContainerControlledLifetimeManager());

            // The calibration tasks (I0, image shifts), the atlas optics alignment, the preview acquisitions and what they stand on; the column
            // valves open through the instrument's vacuum. The calibration service and the health monitoring events are the infrastructure's.
            Container.RegisterInstance<IDirectoryHelper>(new DirectoryHelper());
            Container.RegisterType<IImageDataModelFactory, ImageDataModelFactory>(new ContainerControlledLifetimeManager());
            Container.RegisterType<IStagePositionDataModelFactory, StagePositionDataModelFactory>(new ContainerControlledLifetimeManager());
            Container.RegisterType<IMoveStageOperations, MoveStageOperations>(new ContainerControlledLifetimeManager());
            Container.RegisterType<IImageExporter, ImageExporter>(new ContainerControlledLifetimeManager());
            Container.RegisterType<ICrossCorrelationHelper, CrossCorrelationHelper>(new ContainerControlledLifetimeManager());
            Container.RegisterType<IAcquireImageTaskFactory, AcquireImageTaskFactory>(new ContainerControlledLifetimeManager());
            Container.RegisterType<IAutomateColumnValvesService>(new ContainerControlledLifetimeManager(), new InjectionFactory(c =>
                new ColumnValvesOperator(c.Resolve<IMicroscopeService>(), c.Resolve<IOmpInstrumentProvider>().CreateInstrument().Vacuum, c.Resolve<IStatusUpdateService>())));
            Container.RegisterType<IImageShiftsPresetService, ImageShiftsPresetService>(new ContainerControlledLifetimeManager());
            Container.RegisterType<IPreviewImageAcquisitionService, ImageAcquisitionService>(new ContainerControlledLifetimeManager());
            Container.RegisterType<IFractionatingPreviewImageAcquisitionService, FractionationImageAcquisitionService>(new ContainerControlledLifetimeManager());
            Container.RegisterType<IDiffractionPreviewImageAcquisitionService, DiffractionImageAcquisitionService>(new ContainerControlledLifetimeManager());
            Container.RegisterType<IAcquireImageFromSelectedSource, AcquireImageSelector>(new ContainerControlledLifetimeManager());
            Container.RegisterType<ICalibrateI0Task, CalibrateI0Task>(new ContainerControlledLifetimeManager());
            Container.RegisterType<ICalibrateImageShiftsTask, CalibrateImageShiftsTask>(new ContainerControlledLifetimeManager());
            Container.RegisterType<IAtlasOpticsAlignmentUseCase, AtlasOpticsAlignmentUseCase>(new ContainerControlledLifetimeManager());
            Container.RegisterType<IAtlasOpticsAlignmentTask, AtlasOpticsAlignmentTask>(new ContainerControlledLifetimeManager());
            Container.RegisterType<CalibrateI0TaskViewModel>(new ContainerControlledLifetimeManager());
            Container.RegisterType<AtlasOpticsAlignmentTaskViewModel>(new ContainerControlledLifetimeManager());
            Container.RegisterType<CalibrateImageShiftsTaskViewModel>(new ContainerControlledLifetimeManager());

            // The acquisition and optics settings screen: its preview task over the preview acquisitions above, one
            // shared view model that its views take under its own type and its contract.
            Container.RegisterType<IAcquisitionImageDataView, AcquisitionImageDataView>();
            Container.RegisterType<AcquisitionAndOpticsSettingsTask>(new ContainerControlledLifetimeManager());
            Container.RegisterType<AcquisitionAndOpticsSettingsTaskViewModel>(new ContainerControlledLifetimeManager());
            Container.RegisterType<IAcquisitionAndOpticsSettingsViewModel>(new ContainerControlledLifetimeManager(), new InjectionFactory(c => c.Resolve<AcquisitionAndOpticsSettingsTaskViewModel>()));

            // The image filters screen: its presets in the user's EPU folder (a default one when the file holds none), the
            // comparison task acquiring with the preset that they name; the default one names EPU's data acquisition preset
            // until its file names another.
            var imageFiltersConfiguration = new ModuleConfigurationService<ImageFiltersSettings>(ImageFiltersSettingsFilePath, "Default");
            imageFiltersConfiguration.Get("Default").DefaultAssociatedMicroscopeSetting ??= "Data Acquisition";
            Container.RegisterInstance<IModuleConfigurationService<ImageFiltersSettings>>(imageFiltersConfiguration);
            Container.RegisterType<IImageFiltersConfigRepository, ImageFiltersConfigRepository>(new ContainerControlledLifetimeManager());
            Container.RegisterType<IImageFiltersPresetService, ImageFiltersPresetService<ImageFiltersSettings>>(new ContainerControlledLifetimeManager());
            Container.RegisterType<IImageFilterSettingsService, ImageFilterSettingsService>(new ContainerControlledLifetimeManager());
            Container.RegisterType<SciencesAppsShared.GeneralTem.UserInterfaceWpf.Factories.IImageFiltersSettingsFactory, SciencesAppsShared.GeneralTem.UserInterfaceWpf.Factories.ImageFiltersSettingsFactory>(new ContainerControlledLifetimeManager());
            Container.RegisterType<IImageFiltersSettingsTask, ImageFiltersSettingsTask>(new ContainerControlledLifetimeManager());
            Container.RegisterType<ImageFiltersSettingsTaskViewModel>(new ContainerControlledLifetimeManager());

            // The phase plate activation: its settings in the user's EPU folder, the conditioning task's factory and the
            // acceleration's availability on the instrument's C2 aperture.
            Container.RegisterInstance<IModuleConfigurationService<PhasePlateSettings>>(new ModuleConfigurationService<PhasePlateSettings>(PhasePlateSettingsFilePath, "Default"));
            Container.RegisterType<IPhasePlateConfigRepository, PhasePlateConfigRepository>(new ContainerControlledLifetimeManager());
            Container.RegisterType<IAcceleratePhasePlateAvailabiltyTracker, AcceleratePhasePlateAvailabiltyTracker>(new ContainerControlledLifetimeManager());
            Container.RegisterType<SciencesAppsShared.GeneralTem.UserInterfaceWpf.Factories.IConditionPhasePlateTaskFactory, SciencesAppsShared.GeneralTem.UserInterfaceWpf.Factories.ConditionPhasePlateTaskFactory>(new ContainerControlledLifetimeManager());
            Container.RegisterType<IActivatePhasePlateTask, ActivatePhasePlateTask>(new ContainerControlledLifetimeManager());
            Container.RegisterType<ActivatePhasePlateTaskViewModel>(new ContainerControlledLifetimeManager());

            // The reference correction: its store of corrections, the presets allowed with the corrections each gets, the
            // measurements' factory and the task model over them; the auto-functions that its screen runs, at the selected preset.
            Container.RegisterType<SciencesAppsShared.Types.Services.IReferenceCorrectionService, SciencesAppsShared.Types.Services.ReferenceCorrectionService>(new ContainerControlledLifetimeManager());
            Container.RegisterType<SciencesAppsShared.AutoFunctions.UserInterfaceWpf.Services.IAllowedReferenceCorrections, SciencesAppsShared.AutoFunctions.UserInterfaceWpf.Services.AllowedReferenceCorrections>(new ContainerControlledLifetimeManager());
            Container.RegisterType<SciencesAppsShared.AutoFunctions.BusinessLogic.ReferenceCorrection.IReferenceCorrectionTaskFactory, SciencesAppsShared.AutoFunctions.BusinessLogic.ReferenceCorrection.ReferenceCorrectionTaskFactory>(new ContainerControlledLifetimeManager());
            Container.RegisterType<SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models.ReferenceCorrection.IReferenceCorrectionTaskModel, SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models.ReferenceCorrection.ReferenceCorrectionTaskModel>(new ContainerControlledLifetimeManager());
            Container.RegisterType<SciencesAppsShared.AutoFunctions.UserInterfaceWpf.Services.IAutoFunctionDefaultPresetService, SciencesAppsShared.AutoFunctions.UserInterfaceWpf.Services.AutoFunctionDefaultPresetService>(new ContainerControlledLifetimeManager());
            Container.RegisterType<SciencesAppsShared.AutoFunctions.UserInterfaceWpf.Models.AutofocusAutoFunctionTask>(new ContainerControlledLifetimeManager());
            Container.RegisterType<SciencesAppsShared.AutoFunctions.UserInterfaceWpf.Models.AutoEucentricStageTiltAutoFunctionTask>(new ContainerControlledLifetimeManager());
            Container.RegisterType<SciencesAppsShared.AutoFunctions.UserInterfaceWpf.Models.AutoEucentricBeamTiltAutoFunctionTask>(new ContainerControlledLifetimeManager());

            // The optimized position: its auto-function over the instrument, measured at the selected preset and image filters,
            // the found position kept in the system configuration parameters in the user's EPU folder; the task, its input and screen view models.
            Container.RegisterInstance<SciencesAppsShared.Calibrations.Datamodel.ISystemConfigurationParameters>(new SciencesAppsShared.Calibrations.Datamodel.SystemConfigurationParameters(SystemConfigurationParametersFilePath));
            Container.RegisterType<SciencesAppsShared.AutoFunctions.BusinessLogic.AutoFunctions.IOptimizedPositionAutoFunction, SciencesAppsShared.AutoFunctions.BusinessLogic.AutoFunctions.OptimizedPositionAutoFunction>(new ContainerControlledLifetimeManager());
            Container.RegisterType<SciencesAppsShared.AutoFunctions.BusinessLogic.OptimizedPosition.IOptimizedPositionSettingsManager, SciencesAppsShared.AutoFunctions.BusinessLogic.OptimizedPosition.OptimizedPositionSettingsManager>(new ContainerControlledLifetimeManager());
            Container.RegisterType<SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models.OptimizedPosition.Interfaces.IOptimizedPositionTask, SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models.OptimizedPosition.TemOptimizedPositionTask>(new ContainerControlledLifetimeManager());
            Container.RegisterType<SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels.OptimizedPosition.OptimizedPositionInputViewModel>(new ContainerControlledLifetimeManager());
            Container.RegisterType<SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels.OptimizedPosition.OptimizedPositionTaskViewModel>(new ContainerControlledLifetimeManager());

            Container.RegisterType<GeneralTemViewModel>(new ContainerControlledLifetimeManager());
            RegisterViews();
        }

        /// <summary>
        /// The views are named in a method of their own, so that the services above are registered also where the
        /// views' framework cannot be loaded.
        /// </summary>
        private void RegisterViews()
        {
            RegionManager.RegisterViewWithRegion("TopRegion", typeof(GeneralTemRibbonTabView));
            RegionManager.RegisterViewWithRegion("LeftRegion", typeof(TasksView));
            RegionManager.RegisterViewWithRegion("MiddleRegion", typeof(TaskMainView));
        }
    }
}
