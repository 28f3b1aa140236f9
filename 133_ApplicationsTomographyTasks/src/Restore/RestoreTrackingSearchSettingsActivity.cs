/*
 * Restores the Tracking and Search presets from the backed-up batch settings, Tracking first and
 * then Search. A preset whose backup is null is skipped. Otherwise its current settings are
 * fetched by preset name and diffed against the backup on acquisition and optics through the copy
 * service's comparers. If nothing differs, nothing is copied. If something differs, the backup is
 * copied into the current settings, the preset is propagated when the repository is a
 * StemMicroscopeConfigRepository, the differences are logged, and a status message is reported.
 */
using System.ComponentModel;
using System.Linq;

using Applications.Tomography.BusinessLogic;
using Applications.Tomography.BusinessLogic.Stem;
using Applications.Tomography.Tasks.Data;

using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks.Restore
{
    [Description("Restore Tracking and Search MicroscopeSettings")]
    public class RestoreTrackingSearchSettingsActivity : ITask
    {
        private static readonly ILogMessage _log = new LogMessage("Tomography.Tasks", typeof(RestoreTrackingSearchSettingsActivity));

        private readonly IBatchParameters _batchParameters;
        private readonly IPresetModeManager _presetModeManager;
        private readonly Applications.SciencesAppsShared.Types.MicroscopeConfig.IMicroscopeConfigRepository _settingsService;
        private readonly IStatusUpdateService _statusUpdateService;
        private readonly Applications.SciencesAppsShared.Types.Services.IMicroscopeSettingsCopyService _microscopeSettingsCopyService;

        public RestoreTrackingSearchSettingsActivity(ITomoActivityData tomoActivityData, ITomoActivityServices tomoActivityServices)
        {
            _batchParameters = tomoActivityData.BatchParameters;
            _settingsService = tomoActivityData.TomoSequencerSettings.MicroscopeSettingsService;
            _presetModeManager = tomoActivityServices.PresetManager;
            _statusUpdateService = tomoActivityServices.StatusUpdateService;
            _microscopeSettingsCopyService = tomoActivityServices.MicroscopeSettingsCopyService;
        }

        public void Execute()
        {
            RestoreTrackingSettings();
            RestoreSearchSettings();
        }

        private void RestoreTrackingSettings()
        {
            MicroscopeSettings savedTrackingSettings = _batchParameters.BackUpBatchParameters.TrackingMicroscopeSettings;
            if (null != savedTrackingSettings)
            {
                SetSettingsSettingsFromSaved(CommonPresetEnum.Tracking, savedTrackingSettings);
            }
        }

        private void RestoreSearchSettings()
        {
            MicroscopeSettings savedSearchSettings = _batchParameters.BackUpBatchParameters.SearchMicroscopeSettings;
            if (null != savedSearchSettings)
            {
                SetSettingsSettingsFromSaved(CommonPresetEnum.Search, savedSearchSettings);
            }
        }

        /// <summary>
        /// Returns early when the diffs are empty, so an unchanged preset produces no copy,
        /// propagation, log or status message.
        /// </summary>
        private void SetSettingsSettingsFromSaved(CommonPresetEnum presetName, MicroscopeSettings savedSettings)
        {
            var currentSettings = _settingsService.GetSettingsForPreset(_presetModeManager.GetPresetName(presetName));

            // Acquisition differences come first, then optics differences. ToArray fixes the
            // result once, because it is read twice: by Any and by the log join.
            var changesInSettings = _microscopeSettingsCopyService.AcquisitionComparer.GetDiff(currentSettings.Acquisition, savedSettings.Acquisition)
                                   .Concat(_microscopeSettingsCopyService.OpticsComparer.GetDiff(currentSettings.Optics, savedSettings.Optics)).ToArray();

            if (!changesInSettings.Any())
            {
                return;
            }

            // The copy goes from the saved settings into the current settings object. Here the
            // source argument comes first.
            _microscopeSettingsCopyService.CopyToMicroscopeSettings(savedSettings,currentSettings);
            // Propagation happens only for the STEM repository type. Other repository types
            // receive the copy without this step.
            var repo = _settingsService as StemMicroscopeConfigRepository;
            if (null != repo)
            {
                repo.PropagatePresetSettings(_presetModeManager.GetPresetName(presetName));
            }

            // The differences are joined with newlines after a header naming the preset enum
            // value.
            _log.Developer2.Information(string.Format("Current {0} MicroscopeSettings differs from BackedUp {1} MicroscopeSettings:\n", presetName, presetName)
                                        + string.Join("\n", changesInSettings));

            _statusUpdateService.ReportStatus(string.Format("{0} Microscope settings was restored to state before run", presetName));
        }
    }
}
