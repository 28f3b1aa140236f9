/*
 * Saves copies of the Track and Search presets' microscope settings into the batch back-up
 * parameters. For each preset role, the preset manager maps the role to a preset name, the
 * settings are read from the repository, and the copy service produces the value that is stored.
 * Tracking settings are saved before search settings, and one log line follows both.
 */
using System.ComponentModel;
using Applications.Tomography.BusinessLogic;
using Applications.Tomography.Tasks.Data;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Tasks;
using Applications.SciencesAppsShared.Types.MicroscopeConfig;
using Applications.SciencesAppsShared.Types.Services;

namespace Applications.Tomography.Tasks.BackUp
{
    [Description("Back-Up Tracking and Search MicroscopeSettings")]
    public class BackUpTrackingSearchSettingsActivity : ITask
    {
        private static readonly ILogMessage _log = new LogMessage("Tomography.Tasks", typeof(BackUpTrackingSearchSettingsActivity));
        private readonly IBatchParameters _batchParameters;
        private readonly IMicroscopeSettingsCopyService _microscopeSettingsCopyService;
        private readonly IPresetModeManager _presetModeManager;

        private readonly IMicroscopeConfigRepository _settingsService;

        public BackUpTrackingSearchSettingsActivity(ITomoActivityData activityData, ITomoActivityServices activityServices)
        {
            _batchParameters = activityData.BatchParameters;
            _presetModeManager = activityServices.PresetManager;
            _settingsService = activityData.TomoSequencerSettings.MicroscopeSettingsService;
            _microscopeSettingsCopyService = activityServices.MicroscopeSettingsCopyService;
        }

        public void Execute()
        {
            BackUpTrackingSettings();
            BackUpSearchSettings();

            _log.Developer2.Information("BackedUp Tracking and Template MicroscopeSettings");
        }

        private void BackUpTrackingSettings()
        {
            var trackingMicroscopeSettings = GetSettingsPresetClone(CommonPresetEnum.Track);
            _batchParameters.BackUpBatchParameters.TrackingMicroscopeSettings = trackingMicroscopeSettings;
        }

        private void BackUpSearchSettings()
        {
            var searchMicroscopeSettings = GetSettingsPresetClone(CommonPresetEnum.Search);
            _batchParameters.BackUpBatchParameters.SearchMicroscopeSettings = searchMicroscopeSettings;
        }

        /// <summary>
        /// Shared by both back-up steps; it stores what the copy service returns for the
        /// repository's settings, not the settings object itself.
        /// </summary>
        private MicroscopeSettings GetSettingsPresetClone(CommonPresetEnum presetName)
        {
            var settings = _settingsService.GetSettingsForPreset(_presetModeManager.GetPresetName(presetName));
            return _microscopeSettingsCopyService.CloneMicroscopeSettings(settings);
        }
    }
}
