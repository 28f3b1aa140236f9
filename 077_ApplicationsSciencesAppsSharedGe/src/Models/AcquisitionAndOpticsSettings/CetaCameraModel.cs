/*
 * Models a Ceta camera that supports only linear mode and adds noise reduction and frames-summed
 * settings. Exposure changes are written through the base class and then passed to the Ceta
 * exposure revisor. Validation first rejects any value the revisor flags and then applies the base
 * range check. Frames-summed limits come from the detector's default acquisition parameters, with
 * a fallback to 1 and 100, and any frames-summed value other than 1 turns noise reduction off.
 */
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models.AcquisitionAndOpticsSettings.Interfaces;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Services;
using Applications.SciencesAppsShared.Types.Enums;
using Applications.SciencesAppsShared.Types.MicroscopeConfig;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;
using Rendario.SharedObjects;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models.AcquisitionAndOpticsSettings
{
    public class CetaCameraModel : CameraModelBase, ICetaCamera
    {
        private ICetaExposureTimeRevisorService CetaExposureTimeRevisorService { get; }

        public CetaCameraModel(
            ICetaCameraDetector cameraDetector,
            IMicroscopeConfigRepository configRepository,
            IMicroscopeService microscopeService,
            IStatusUpdateService statusUpdateService,
            ICetaExposureTimeRevisorService cetaExposureTimeRevisorService) :
            base(cameraDetector, configRepository, microscopeService, statusUpdateService)
        {
            // The revisor is required, because both exposure change and validation depend on it.
            CetaExposureTimeRevisorService = cetaExposureTimeRevisorService ?? throw new System.ArgumentNullException(nameof(cetaExposureTimeRevisorService));
        }

        public bool NoiseReduction => ConfigRepository.GetMicroscopeSetting<bool>(MicroscopeConfigPropertyKeys.CetaNoiseReductionEnabled);

        public void HandleNoiseReductionChange(bool value)
        {
            ConfigRepository.SetMicroscopeSetting(MicroscopeConfigPropertyKeys.CetaNoiseReductionEnabled, value);
        }

        public int FramesSummed => ConfigRepository.GetMicroscopeSetting<int>(MicroscopeConfigPropertyKeys.CetaFramesSummed);

        public override void HandleExposureChange(double newExposureTime)
        {
            UpdateSettingsOnExposureTimeChange(newExposureTime);
        }

        private void UpdateSettingsOnExposureTimeChange(double newExposureTime)
        {
            // The new exposure is stored first so the revisor works on the stored value, and then
            // an ExposureTime change is raised.
            base.HandleExposureChange(newExposureTime);
            CetaExposureTimeRevisorService.Revise(newExposureTime);
            OnCameraSettingValueRevised(nameof(ExposureTime));
        }

        public override bool ValidateExposureTime(double exposureTime)
        {
            // A true result from Invalidate rejects the value without consulting the base range
            // check.
            if (CetaExposureTimeRevisorService.Invalidate(exposureTime))
            {
                return false;
            }

            return base.ValidateExposureTime(exposureTime);
        }

        public void HandleFramesSummedChange(int value)
        {
            ConfigRepository.SetMicroscopeSetting(MicroscopeConfigPropertyKeys.CetaFramesSummed, value);

            // Noise reduction is allowed only for 1 frame. Also if Noise reduction checkbox is checked out, we need to update NoiseReduction property to false
            if (value != 1)
            {
                HandleNoiseReductionChange(false);
            }

            // NoiseReduction is reported even when the value is 1, so listeners reread it after
            // every change.
            OnCameraSettingValueRevised(nameof(NoiseReduction));
        }

        public override void HandleModeChange(DirectDetectionCameraMode newMode)
        {
            // Counted or SuperResolution throws here instead of being stored.
            if (newMode != DirectDetectionCameraMode.Linear)
            {
                throw new System.ArgumentException("Ceta only supports linear mode.");
            }

            base.HandleModeChange(newMode);
        }

        public bool ValidateFramesSummed(int value, out string error)
        {
            // For example, with limits of 1 and 100 a value of 150 fails and sets the error to
            // "Please enter a value between 1 and 100."
            var limits = GetFramesSummedLimits();
            var lowerBoundary = limits.minFramesSummed;
            var upperBoundary = limits.maxFramesSummed;
            if (BoundaryComparer.IsWithinBoundary(value, lowerBoundary, upperBoundary))
            {
                error = string.Empty;
                return true;
            }

            error = $"Please enter a value between {lowerBoundary} and {upperBoundary}.";
            return false;
        }

        private (int minFramesSummed, int maxFramesSummed) GetFramesSummedLimits()
        {
            const int defaultMinValue = 1;
            const int defaultMaxValue = 100;

            // The camera name setting is used to look up the current camera's setting and
            // detector.
            var currentPresetName = ConfigRepository.GetMicroscopeSetting<string>(MicroscopeConfigPropertyKeys.CameraName);
            var currentDetector = MicroscopeService.GetCameraSetting(currentPresetName).Detector;
            var currentAcqParam = currentDetector.GetDefaultAcqParams();
            // Limits come from the detector only when its default acquisition parameters are Ceta
            // parameters; otherwise 1 and 100 apply.
            if (currentAcqParam is ICetaAcqParams cetaDetector)
            {
                return (cetaDetector.MinFramesSummed, cetaDetector.MaxFramesSummed);
            }

            return (defaultMinValue, defaultMaxValue);
        }

        protected override void Dispose(bool disposing)
        {
            // This only forwards to the base disposal, which removes the repository handlers.
            base.Dispose(disposing);
        }
    }
}
