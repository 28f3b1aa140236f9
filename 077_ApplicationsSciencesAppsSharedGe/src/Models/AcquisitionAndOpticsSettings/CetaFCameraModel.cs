/*
 * Models a Ceta-F direct-detection camera that only runs in linear mode and offers only
 * linear-continuous or counted-integrated fractionation. On construction, and again whenever the
 * camera is selected or loaded, it resets each preset's camera-specific input: noise reduction is
 * switched on and the align-integrated-image flag is set to a value read once from app settings.
 * That flag also controls how a requested fraction count is revised. With alignment on, the count
 * is forced to the frame count and then passed to the Ceta-F revisor service. After a revision, a
 * changed exposure time or frame count from the revisor is written back to the model.
 */
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models.AcquisitionAndOpticsSettings.Interfaces;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Services;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Utilities;
using Applications.SciencesAppsShared.Types;
using Applications.SciencesAppsShared.Types.Enums;
using Applications.SciencesAppsShared.Types.Helpers;
using Applications.SciencesAppsShared.Types.MicroscopeConfig;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Omp.Interface.Interface;
using Rendario.Applications.Common.Services;
using System.Collections.Generic;
using JalsaFen.Core.Utilities.Extensions;
using JalsaFen.Core.Utilities.Tasks;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models.AcquisitionAndOpticsSettings
{
    public class CetaFCameraModel : ZENVETOFractionatingCameraModel<ICetaFCameraDetector>, ICetaFCamera
    {
        /// <summary>
        /// The only fraction types offered for this camera, in the order returned by
        /// AvailableFractionsType.
        /// </summary>
        private static readonly FractionsEnum[] CetaFFractionsList = new[]
        {
            FractionsEnum.LinearContinuous,
            FractionsEnum.CountedIntegrated
        };
        /// <summary>
        /// App-settings key that can override the default for aligning the integrated image.
        /// </summary>
        private const string EnableCetaFAlignIntegratedImageKey = "EnableCetaFAlignIntegratedImage";

        private ICetaFRevisorService CetaFRevisorService { get; }

        /// <summary>
        /// Fixed at construction from app settings and never changed afterwards. It is true when
        /// the key is absent.
        /// </summary>
        private bool AlignIntegratedImageEnabled { get; }
        public ICetaFCameraDetector CetaFCameraDetector => ConcreteCameraDetector;

        public CetaFCameraModel(
            ICetaFCameraDetector cameraDetector,
            IFractionCalculator fractionCalculator,
            ICetaFRevisorService cetaFrevisorService,
            IMicroscopeConfigRepository configRepository,
            IMicroscopeService microscopeService,
            IStatusUpdateService statusUpdateService,
            IConfigHelper configHelper
        ) : base(cameraDetector, fractionCalculator, configRepository, microscopeService, statusUpdateService)
        {
            // Forces the shared acquisition input into linear mode before any defaults or
            // revisions run. This matches HandleModeChange, which rejects every other mode.
            DirectDetectionCameraModeHelpers.WriteToCameraSpecificInput(DirectDetectionCameraMode.Linear, AcquisitionObject.Camera.CameraSpecificInput);
            CetaFRevisorService = cetaFrevisorService.ThrowWhenNull(nameof(CetaFRevisorService));
            // Must be set before SetDefaults, because SetDefaultAlignIntegratedImage compares each
            // preset against this value.
            AlignIntegratedImageEnabled = DetermineDefaultAlignIntegratedImageSetting(configHelper.ThrowWhenNull("ConfigHelper"));
            SetDefaults();
        }

        public override IReadOnlyCollection<FractionsEnum> AvailableFractionsType => CetaFFractionsList;

        /// <summary>
        /// Reduces whatever the base reports to the two supported types. LinearContinuous passes
        /// through, and any other value, including None, is reported as CountedIntegrated.
        /// </summary>
        public override FractionsEnum FractionsType
        {
            get
            {
                if (base.FractionsType != FractionsEnum.LinearContinuous)
                {
                    return FractionsEnum.CountedIntegrated;
                }

                return FractionsEnum.LinearContinuous;
            }
        }

        public override void HandleModeChange(DirectDetectionCameraMode newMode)
        {
            // Rejects any non-linear mode with an ArgumentException before the base sees it, so a
            // non-linear mode is never stored for this camera.
            if (newMode != DirectDetectionCameraMode.Linear)
            {
                throw new System.ArgumentException("Ceta-F only supports linear mode.");
            }

            base.HandleModeChange(newMode);
        }

        /// <summary>
        /// Returns true when the key is missing from app settings. Otherwise it logs the override
        /// and returns the configured value, so an explicit false turns alignment off.
        /// </summary>
        private bool DetermineDefaultAlignIntegratedImageSetting(IConfigHelper configHelper)
        {
            var maybeEnabled = configHelper.GetBoolFromAppSettings(EnableCetaFAlignIntegratedImageKey);
            if (!maybeEnabled.HasValue)
            {
                return true;
            }
            Log.Developer1.Information($"Overriding {nameof(AlignIntegratedImageEnabled)} to {maybeEnabled.Value}.");

            return maybeEnabled.Value;
        }

        private void SetDefaults()
        {
            // The lambda reports whether the preset changed. Both setters run before their results
            // are combined, so the || cannot skip the second one.
            PerformActionOnPresets(args =>
            {
                var noiseReductionEnabledChanged = SetNoiseReductionEnabled(args.Item2.Acquisition.Camera.CameraSpecificInput);
                var alignIntegratedImageChanged = SetDefaultAlignIntegratedImage(args.Item2.Acquisition.Camera.CameraSpecificInput);
                return noiseReductionEnabledChanged || alignIntegratedImageChanged;
            });
        }

        /// <summary>
        /// Returns true only when it had to switch noise reduction on. A preset that already has it
        /// on is left alone and reports no change.
        /// </summary>
        private bool SetNoiseReductionEnabled(Dictionary<string, object> cameraSpecificInput)
        {
            var noiseReductionEnabled = CameraSpecificInputHelpers.GetCetaNoiseReductionEnabledSetting(cameraSpecificInput);
            if (noiseReductionEnabled)
            {
                return false;
            }

            CameraSpecificInputHelpers.SetCetaNoiseReductionEnabledSetting(cameraSpecificInput, true);
            return true;
        }

        /// <summary>
        /// Copies the model-wide alignment flag into the preset and returns true only when the
        /// stored value differed.
        /// </summary>
        private bool SetDefaultAlignIntegratedImage(Dictionary<string, object> cameraSpecificInput)
        {
            var alignIntegratedImageSetting = CameraSpecificInputHelpers.GetAlignIntegratedImageEnabledSetting(cameraSpecificInput);
            if (alignIntegratedImageSetting == this.AlignIntegratedImageEnabled)
            {
                return false;
            }
            
            CameraSpecificInputHelpers.SetAlignIntegratedImageEnabledSetting(cameraSpecificInput, AlignIntegratedImageEnabled);
            return true;
        }

        /// <summary>
        /// If the frame count is unknown, the requested value passes through. If alignment is off,
        /// the frame count is returned and nothing is written or revised. For example, with 40
        /// frames a request of 10 yields 40.
        /// </summary>
        protected override int ReviseNumberOfFractions(int newValue)
        {
            if (!NumberOfFrames.HasValue)
            {
                return newValue;
            }

            if (!AlignIntegratedImageEnabled)
            {
                return NumberOfFrames.Value;
            }

            // In cases where alignment is enabled, the number of fractions will equal the number of frames.
            newValue = NumberOfFrames.Value;
            // With alignment on, the frame count is written as the fraction count before the
            // revisor runs, so the revisor checks that value. If revision fails, the user is
            // notified and the frame count is returned.
            FractionationHelpers.SetNumberOfFractionsToSetting(StatusUpdateService, CameraDetector, AcquisitionObject, CameraSpecificInput, newValue, newValue);
            var reviseResult = CetaFRevisorService.TryReviseAcquisitionParameters(CetaFCameraDetector);

            if (reviseResult.Succeeded)
            {
                return reviseResult.Value.FractionationType.NumberOfFractions;
            }

            StatusUpdateService?.ReportNotification(reviseResult.Message);
            return newValue;
        }

        /// <summary>
        /// Applies the revisor's corrections. A failed revision only posts a notification, and no
        /// setting changes.
        /// </summary>
        protected override void ReviseParameters()
        {
            Result<ICetaFAcqParams> reviseResult = CetaFRevisorService.TryReviseAcquisitionParameters(CetaFCameraDetector);

            if (!reviseResult.Succeeded)
            {
                StatusUpdateService?.ReportNotification(reviseResult.Message);
                return;
            }

            var revisedAcqParams = reviseResult.Value;

            double revisedExposureTime = revisedAcqParams.Exposure.ExposureTime;
            // Small differences are ignored. With the 0.005 tolerance, 1.000 against 1.004 keeps
            // the current value, while 1.000 against 1.010 stores the revised exposure and reports
            // it formatted to two decimals.
            if (System.Math.Abs(revisedExposureTime - ExposureTime) > MinValueDiff)
            {
                ConfigRepository.SetMicroscopeSetting(MicroscopeConfigPropertyKeys.CameraExposureTime, revisedExposureTime);
                OnCameraSettingValueRevised(nameof(ExposureTime), $"The exposure time was revised by the camera to {revisedExposureTime:0.##} seconds.");
            }

            // Frames are only updated when the revisor returns intermediate images with a
            // fractionation type. The revised count replaces the cached NumberOfFrames, so the
            // getter does not recompute it.
            if (revisedAcqParams.Readout.IntermediateImages && revisedAcqParams.FractionationType != null)
            {
                SetRevisedNumberOfFrames(revisedAcqParams.GetNumberOfFrames());
                OnCameraSettingValueRevised(nameof(NumberOfFrames));
            }
        }

        protected override void InternalHandleSelected()
        {
            // Defaults are re-applied before the base handling runs, so the base sees noise
            // reduction and alignment already set on every preset.
            SetDefaults();
            base.InternalHandleSelected();
        }

        protected override void OnCameraModelLoaded(bool isReviseNeeded = false)
        {
            SetDefaults();
            base.OnCameraModelLoaded(isReviseNeeded);
        }
    }
}
