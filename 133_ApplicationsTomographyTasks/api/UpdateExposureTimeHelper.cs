// Added: the setter of a preset's exposure time, written from RestoreExposureTimeActivity: the camera exposure time of the
// preset is set in the microscope configuration, which tells its listeners, and the change is reported.
using System;
using Applications.SciencesAppsShared.Types.MicroscopeConfig;
using Applications.Tomography.BusinessLogic;
using Rendario.Applications.Common.Services;

namespace Applications.Tomography.Tasks.Util
{
    /// <summary>
    /// Updates one preset fixed at construction. The new exposure time is written to the microscope
    /// configuration and then reported as a status.
    /// </summary>
    public class UpdateExposureTimeHelper : IUpdateExposureTimeHelper
    {
        private readonly IMicroscopeConfigRepository _microscopeConfigRepository;
        private readonly IStatusUpdateService _statusUpdateService;
        private readonly CommonPresetEnum _preset;
        private readonly IPresetModeManager _presetModeManager;

        public UpdateExposureTimeHelper(IMicroscopeConfigRepository microscopeConfigRepository, IStatusUpdateService statusUpdateService,
            IMicroscopeService microscopeService, CommonPresetEnum preset, IPresetModeManager presetModeManager)
        {
            _microscopeConfigRepository = microscopeConfigRepository ?? throw new ArgumentNullException(nameof(microscopeConfigRepository));
            _statusUpdateService = statusUpdateService ?? throw new ArgumentNullException(nameof(statusUpdateService));
            _preset = preset;
            _presetModeManager = presetModeManager ?? throw new ArgumentNullException(nameof(presetModeManager));
        }

        /// <summary>
        /// The configuration is set before the report. If SetMicroscopeSetting throws, no status is
        /// reported.
        /// </summary>
        public void UpdateExposureTime(double exposureTime)
        {
            // The preset name from the manager is the configuration key, while the display name
            // appears only in the message.
            _microscopeConfigRepository.SetMicroscopeSetting(_presetModeManager.GetPresetName(_preset), MicroscopeConfigPropertyKeys.CameraExposureTime, exposureTime);
            // The "0.###" format uses the current culture, so 0.12345 shows as 0.123 with that
            // culture's decimal separator.
            _statusUpdateService.ReportStatus($"Exposure time of the {_presetModeManager.GetPresetDisplayName(_preset)} preset set to {exposureTime:0.###} s.");
        }
    }
}
