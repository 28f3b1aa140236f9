/*
 * Builds the CetaF camera view model by giving the generic ZENVETO base its collaborators: a state
 * manager built on the config repository, a CetaF exposure settings child and a dose-rate child.
 * Both children get the same synchronization context, lock service and camera model, so exposure,
 * dose and camera state all read from one model instance. The override below turns off camera mode
 * selection for this camera.
 */
using System.Threading;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models.AcquisitionAndOpticsSettings.Interfaces;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Services;
using Applications.SciencesAppsShared.Types.MicroscopeConfig;
using Applications.SciencesAppsShared.Types.Services;
using Rendario.Applications.Common.Services;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels.AcquisitionAndOpticsSettings
{
    public class CetaFCameraViewModel : ZENVETOCameraViewModelBase<ICetaFCamera, CetaFExposureSettingsViewModel>
    {
        public CetaFCameraViewModel(SynchronizationContext synchronizationContext,
                                    ICetaFCamera cameraModel,
                                    IMicroscopeConfigRepository configRepository,
                                    IDoseRateService doseRateService,
                                    IDoseInformationBoundaryValueCalculator doseInformationBoundaryValueCalculator,
                                    IInstrumentLockService instrumentLockService,
                                    IOpticsSettingsService opticsSettingsService,
                                    IMicroscopeSettingsInputOptionsService inputOptionsService)
            : base(synchronizationContext,
                   cameraModel,
                   inputOptionsService,
                   new ZENVETOCameraStateManager(configRepository),
                   new CetaFExposureSettingsViewModel(synchronizationContext, cameraModel, instrumentLockService),
                   new DoseRateViewModel(synchronizationContext, doseRateService, cameraModel, doseInformationBoundaryValueCalculator, instrumentLockService, opticsSettingsService, configRepository))
        {
        }

        /// <summary>
        /// Returning false tells the base class that this camera has no selectable camera mode.
        /// What is hidden or skipped because of that is decided in the base.
        /// </summary>
        protected override bool IsCameraModeSupported => false;
    }
}
