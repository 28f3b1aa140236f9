/*
 * Copies the defocus stored in the exposure preset's microscope settings into the batch back-up
 * parameters and logs it. The preset name is resolved through the preset manager from the Exposure
 * role, so whichever preset that role maps to is the one read.
 */
using System.ComponentModel;
using Applications.Tomography.BusinessLogic;
using Applications.Tomography.Tasks.Data;
using Applications.Tomography.Utilities;
using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Tasks;
using Applications.SciencesAppsShared.Types.MicroscopeConfig;

namespace Applications.Tomography.Tasks.BackUp
{
    [Description("Back-Up batch exposure defocus")]
    public class BackUpBatchExposureDefocusActivity : ITask
    {
        private static readonly ILogMessage _log = new LogMessage("Tomography.Tasks", typeof(BackUpBatchExposureDefocusActivity));
        private readonly IBatchParameters _batchParameters;
        private readonly IPresetModeManager _presetModeManager;

        private readonly IMicroscopeConfigRepository _settingsService;

        public BackUpBatchExposureDefocusActivity(ITomoActivityData activityData, ITomoActivityServices activityServices)
        {
            _batchParameters = activityData.BatchParameters;
            _presetModeManager = activityServices.PresetManager;
            _settingsService = activityData.TomoSequencerSettings.MicroscopeSettingsService;
        }

        public void Execute()
        {
            // Read from the settings repository at execution time, so the back-up reflects the
            // preset as it stands when the activity runs.
            var exposureDefocus = _settingsService.GetSettingsForPreset(_presetModeManager.GetPresetName(CommonPresetEnum.Exposure)).Optics.Defocus;
            _batchParameters.BackUpBatchParameters.ExposureDefocusInMeters = exposureDefocus;
            // The value is stored in meters; ToMicrons only affects the log line, which shows four
            // decimals.
            _log.Developer2.Information(nameof(Execute), $"Backing up batch parameter exposure defocus {exposureDefocus.ToMicrons():N4} µm.");
        }
    }
}
