/*
 * Builds the Falcon EC camera view model from the ZENVETO base with a Falcon EC exposure settings
 * child and a dose-rate child. Both children share the camera model, synchronization context and
 * lock service. Only the exposure child also receives the status update service, which it uses to
 * report notifications. The override changes when the exposure settings popup button is shown.
 */
using System.Threading;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models.AcquisitionAndOpticsSettings.Interfaces;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Services;
using Applications.SciencesAppsShared.Types.Enums;
using Applications.SciencesAppsShared.Types.MicroscopeConfig;
using Applications.SciencesAppsShared.Types.Services;
using Rendario.Applications.Common.Services;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels.AcquisitionAndOpticsSettings
{
    public class FalconECCameraViewModel : ZENVETOCameraViewModelBase<IFalconECCamera, FalconECExposureSettingsViewModel>
    {
        public FalconECCameraViewModel(SynchronizationContext synchronizationContext,
                                       IFalconECCamera cameraModel,
                                       IMicroscopeConfigRepository configRepository,
                                       IDoseRateService doseRateService,
                                       IDoseInformationBoundaryValueCalculator doseInformationBoundaryValueCalculator,
                                       IInstrumentLockService instrumentLockService,
                                       IOpticsSettingsService opticsSettingsService,
                                       IMicroscopeSettingsInputOptionsService inputOptionsService,
                                       IStatusUpdateService statusUpdateService)
            : base(synchronizationContext,
                   cameraModel,
                   inputOptionsService,
                   new ZENVETOCameraStateManager(configRepository),
                   new FalconECExposureSettingsViewModel(synchronizationContext, cameraModel, instrumentLockService, statusUpdateService),
                   new DoseRateViewModel(synchronizationContext, doseRateService, cameraModel, doseInformationBoundaryValueCalculator, instrumentLockService, opticsSettingsService, configRepository))
        {
        }

        /// <summary>
        /// When fractions are placed in floating options, the button shows only if the exposure
        /// child hides its camera-mode control, which happens when the camera's commercial name is
        /// not Falcon C. In any other placement the base rule decides.
        /// </summary>
        public override bool IsExposureSettingsPopupButtonVisible => FractionsPlacement != PropertyInputPlacement.FloatingOptions
                                                                        ? base.IsExposureSettingsPopupButtonVisible
                                                                        : !ExposureSettingsViewModel.IsCameraModeVisible;
    }
}
