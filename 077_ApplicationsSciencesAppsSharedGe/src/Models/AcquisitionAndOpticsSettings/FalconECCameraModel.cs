/*
 * Models Falcon direct-detection cameras that support fractionation. It uses the microscope
 * service's TEM server version to gate TIFF compression and a Falcon EC revisor service to correct
 * acquisition parameters. Depending on the detector, selecting or loading the camera applies extra
 * defaults. For a Falcon C, integrated-image alignment is switched off. For a Falcon 4 that was
 * not the active camera, counted-normal mode is written. A revision can change the exposure time,
 * switch alignment off, or update the cached frame count. Switching to linear mode moves a
 * counted-continuous fraction type to a linear one.
 */
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models.AcquisitionAndOpticsSettings.Interfaces;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Services;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Utilities;
using Applications.SciencesAppsShared.Types;
using Applications.SciencesAppsShared.Types.Enums;
using Applications.SciencesAppsShared.Types.MicroscopeConfig;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Omp.Interface.Interface;
using Rendario.Applications.Common.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using Applications.SciencesAppsShared.Types.Helpers;
using JalsaFen.Core.Utilities.Extensions;
using JalsaFen.VallaRex;
using JalsaFen.Core.Utilities.Tasks;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models.AcquisitionAndOpticsSettings
{
    public class FalconECCameraModel : ZENVETOFractionatingCameraModel<IFalconECCameraDetector>, IFalconECCamera
    {
        /// <summary>
        /// Computed once in the constructor. A server version below 7.17, for example 7.16, keeps
        /// compression unsupported whatever the detector reports.
        /// </summary>
        private readonly bool _temServerSupportsTiffCompression;

        private IFalconECRevisorService FalconEcRevisorService { get; }
        public IFalconECCameraDetector FalconECCameraDetector => ConcreteCameraDetector;
        /// <summary>
        /// Compression is offered only when both the TEM server and the detector support it.
        /// </summary>
        public override bool SupportsCompression => _temServerSupportsTiffCompression && CameraDetector.SupportsCompression;

        public FalconECCameraModel(IFalconECCameraDetector cameraDetector,
            IFractionCalculator fractionCalculator,
            IFalconECRevisorService falconEcRevisorService,
            IMicroscopeConfigRepository configRepository,
            IMicroscopeService microscopeService,
            IStatusUpdateService statusUpdateService) : base(cameraDetector, fractionCalculator, configRepository, microscopeService, statusUpdateService)
        {
            FalconEcRevisorService = falconEcRevisorService.ThrowWhenNull(nameof(FalconEcRevisorService));
        
            var temServerVersion = microscopeService.GetTemServerVersion();
            _temServerSupportsTiffCompression = temServerVersion >= new Version(7, 17);
            SetFalconC_DefaultAlignIntegratedImage();
        }

        /// <summary>
        /// Uses the mode list without linear when the detector's counting hardware does not support
        /// linear mode.
        /// </summary>
        public override IReadOnlyCollection<DirectDetectionCameraMode> AvailableModes => CameraSupportsLinearMode ? SupportedCameraModeList : SupportedCameraModeListWithoutLinear;

        protected override void InternalHandleSelected()
        {
            // The order is Falcon C alignment default, then the Falcon 4 mode default, then the
            // base handling, so the base works with the adjusted settings.
            SetFalconC_DefaultAlignIntegratedImage();
            SetFalcon4_DefaultCountedCameraMode();
            base.InternalHandleSelected();
        }

        protected override void OnCameraModelLoaded(bool isReviseNeeded = false)
        {
            // Only the Falcon C alignment default is re-applied on load. The Falcon 4 mode default
            // is applied only on selection.
            SetFalconC_DefaultAlignIntegratedImage();
            base.OnCameraModelLoaded(isReviseNeeded);
        }

        protected override void ReviseFractionsOnModeChange(DirectDetectionCameraMode newMode)
        {
            base.ReviseFractionsOnModeChange(newMode);

            // After the base revises fractions, a counted-continuous type is not kept in linear
            // mode. LinearIntegrated is chosen when offered, otherwise LinearContinuous.
            if (newMode == DirectDetectionCameraMode.Linear && FractionsType == FractionsEnum.CountedContinuous)
            {
                HandleFractionsTypeChange(AvailableFractionsType.Contains(FractionsEnum.LinearIntegrated)
                    ? FractionsEnum.LinearIntegrated
                    : FractionsEnum.LinearContinuous);
            }
        }

        protected override void ReviseParameters()
        {
            Result<IFalconECAcqParams> reviseResult = 
                FalconEcRevisorService.TryReviseAcquisitionParameters(FalconECCameraDetector);

            // If revision fails, the user is notified and no setting is changed.
            if (!reviseResult.Succeeded)
            {
                StatusUpdateService?.ReportNotification(reviseResult.Message);
                return;
            }

            var revisedAcqParams = reviseResult.Value;

            double revisedExposureTime = revisedAcqParams.Exposure.ExposureTime;
            // Differences up to MinValueDiff are treated as equal, so rounding noise does not
            // trigger a rewrite and notification.
            if (System.Math.Abs(revisedExposureTime - ExposureTime) > MinValueDiff)
            {
                ConfigRepository.SetMicroscopeSetting(MicroscopeConfigPropertyKeys.CameraExposureTime, revisedExposureTime);
                OnCameraSettingValueRevised(nameof(ExposureTime), $"The exposure time was revised by the camera to {revisedExposureTime:0.##} seconds.");
            }

            // Turns alignment off in the configuration only when the revisor rejected alignment
            // while DriftCorrection is currently on. A revisor that allows alignment never
            // switches it back on here.
            if (!revisedAcqParams.AlignIntegratedImage && DriftCorrection)
            {
                ConfigRepository.SetMicroscopeSetting(MicroscopeConfigPropertyKeys.AlignIntegratedImageEnabled, revisedAcqParams.AlignIntegratedImage);
                OnCameraSettingValueRevised(nameof(DriftCorrection), $"The align option is switched off because the exposure time is too low.");
            }

            // The frame count is refreshed only when intermediate images are read out and a
            // fractionation type is present. The value overwrites the cached NumberOfFrames.
            if (revisedAcqParams.Readout.IntermediateImages && revisedAcqParams.FractionationType != null)
            {
                SetRevisedNumberOfFrames(revisedAcqParams.GetNumberOfFrames());
                OnCameraSettingValueRevised(nameof(NumberOfFrames));
            }
        }

        private void SetFalconC_DefaultAlignIntegratedImage()
        {
            // Applies only when the detector's commercial name equals the Falcon C constant, and
            // then writes false to the microscope setting.
            if (FalconECCameraDetector.CommercialName == JalsaFen.VallaRex.Constants.CommercialNameFalconC)
            {
                ConfigRepository.SetMicroscopeSetting(MicroscopeConfigPropertyKeys.AlignIntegratedImageEnabled, false);
            }
        }

        private void SetFalcon4_DefaultCountedCameraMode()
        {
            // Only the Falcon 4 detector type gets this default.
            if (FalconECCameraDetector.CameraType != FalconEcCameraDetectorType.Falcon4)
            {
                return;
            }

            var currentPreset = ConfigRepository.GetMicroscopeSetting<string>(MicroscopeConfigPropertyKeys.CameraName);

            // If the configured camera name already equals this model's Name, the mode is left as
            // the user set it. The default is written only when switching to this camera from
            // another one.
            if (currentPreset == Name)
            {
                return;
            }

            DirectDetectionCameraModeHelpers.WriteToCameraSpecificInput(DirectDetectionCameraMode.CountedNormal, CameraSpecificInput);
            // Saves at once so the counted-normal mode is persisted before base selection handling
            // runs.
            ConfigRepository.Save();
        }
    }
}
