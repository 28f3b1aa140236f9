/*
 * Pushes the settings recorded with reference images into the live microscope presets. The
 * tracking image, when present, updates the LV4 preset, and the search image updates the SR
 * preset. For each preset, the current settings are fetched by the mode-specific preset name and
 * an edited clone is filled from the image. The acquisition and optics parts of the two are then
 * compared. Only when some property differs are the edited values written back, propagated on STEM
 * repositories, logged and reported to the user.
 */
using System.Linq;
using Applications.SciencesAppsShared.Types.MicroscopeConfig;
using Applications.SciencesAppsShared.Types.Services;
using Applications.Tomography.BusinessLogic;
using Applications.Tomography.BusinessLogic.Stem;
using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;
using Rendario.SharedObjects;

namespace Applications.Tomography.Tasks.SettingsFromReferenceImage
{
    /// <summary>
    /// Task used to set magnification from tracking and search reference images to current presets
    /// </summary>
    public class SetSettingsFromReferenceImageTask : ISetSettingsFromReferenceImageTask
    {
        private static readonly ILogMessage _log = new LogMessage("Tomography.Tasks", typeof(SetSettingsFromReferenceImageTask));
        private readonly IMicroscopeConfigRepository _settingsService;
        private readonly IPresetModeManager _presetModeManager;
        private readonly IStatusUpdateService _statusUpdateService;
        private readonly IMicroscopeSettingsCopyService _microscopeSettingsCopyService;

        /// <summary>
        /// The constructor
        /// </summary>
        /// <param name="settingsService">Current microscope settings</param>
        /// <param name="presetModeManager">Preset mode manager</param>
        /// <param name="statusUpdateService">status update service</param>
        /// <param name="microscopeSettingsCopyService">Microscope settings copy service</param>
        public SetSettingsFromReferenceImageTask(IMicroscopeConfigRepository settingsService,
            IPresetModeManager presetModeManager, 
            IStatusUpdateService statusUpdateService,
            IMicroscopeSettingsCopyService microscopeSettingsCopyService)
        {
            _settingsService = settingsService;
            _presetModeManager = presetModeManager;
            _statusUpdateService = statusUpdateService;
            _microscopeSettingsCopyService = microscopeSettingsCopyService;
        }

        /// <summary>
        /// Gets/sets the tracking image
        /// </summary>
        public MicroscopeImage TrackingImage { get; set; }

        /// <summary>
        /// Gets/sets the search image
        /// </summary>
        public MicroscopeImage SearchImage { get; set; }

        /// <summary>
        /// Logic to be executed by the task 
        /// </summary>
        public void Execute()
        {
            // A missing tracking image is allowed and just leaves LV4 untouched; the search image
            // has no such check and goes straight to SetPresetSettings.
            if (TrackingImage != null)
            {
                SetPresetSettings(CommonPresetEnum.LV4, TrackingImage);
            }
            SetPresetSettings(CommonPresetEnum.SR, SearchImage);
        }

        private void SetPresetSettings(CommonPresetEnum presetName, MicroscopeImage microscopeImage)
        {
            var originalMicroscopeSettings = _settingsService.GetSettingsForPreset(_presetModeManager.GetPresetName(presetName));
            // The image values go into this clone so that the original and edited settings can be
            // compared before anything is written back.
            var editedMicroscopeSettings = _microscopeSettingsCopyService.CloneMicroscopeSettings(originalMicroscopeSettings);

            _microscopeSettingsCopyService.CopyToMicroscopeSettings(microscopeImage, editedMicroscopeSettings);

            // Differences from both comparers are merged and materialised once with ToArray, so
            // the emptiness check and the log message work on the same list.
            var diffProperties = _microscopeSettingsCopyService.AcquisitionComparer.GetDiff(originalMicroscopeSettings.Acquisition, editedMicroscopeSettings.Acquisition)
                .Concat(_microscopeSettingsCopyService.OpticsComparer.GetDiff(originalMicroscopeSettings.Optics, editedMicroscopeSettings.Optics)).ToArray();

            // No difference means the preset already matches the image, so nothing is written,
            // propagated, logged or reported.
            if (!diffProperties.Any())
            {
                return;
            }
            // Edited values are copied back into the repository's original settings object; a STEM
            // repository then also propagates the preset by name, and other repositories skip that
            // step.
            _microscopeSettingsCopyService.CopyToMicroscopeSettings(editedMicroscopeSettings, originalMicroscopeSettings);
            (_settingsService as StemMicroscopeConfigRepository)?.PropagatePresetSettings(_presetModeManager.GetPresetName(presetName));

            // Each differing property goes on its own line, so two differences give the header
            // followed by two lines.
            _log.Developer2.Information($"Current {presetName} MicroscopeSettings differs from {presetName} reference image settings :\n" + string.Join("\n", diffProperties));
            _statusUpdateService.ReportStatus($"{presetName} MicroscopeSettings has been changed according to {presetName} reference image data");
        }
    }
}
