/*
 * Restores the Exposure preset's defocus from the batch backup parameters when the activity
 * executes. The preset name comes from the preset manager and the settings object from the
 * sequencer's microscope settings repository. The backed-up defocus, in meters, is assigned to
 * that object's Optics and then logged. The activity runs no task of its own.
 */
using System.ComponentModel;

using Applications.Tomography.BusinessLogic.Stem;
using Applications.Tomography.Tasks.Data;
using Applications.Tomography.Utilities;

using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks.Restore
{
    [Description("Restore Batch Exposure Defocus")]
    public class RestoreBatchExposureDefocusActivity : ITask
    {
        private static readonly ILogMessage _log = new LogMessage("Tomography.Tasks",
                                                                 typeof (RestoreBatchExposureDefocusActivity));

        private readonly IBatchParameters _batchParameters;
        private readonly Applications.Tomography.BusinessLogic.IPresetModeManager _presetModeManager;
        private readonly Applications.SciencesAppsShared.Types.MicroscopeConfig.IMicroscopeConfigRepository _settingsService;

        public RestoreBatchExposureDefocusActivity(ITomoActivityData tomoActivityData, ITomoActivityServices tomoActivityServices)
        {
            _batchParameters = tomoActivityData.BatchParameters;
            _settingsService = tomoActivityData.TomoSequencerSettings.MicroscopeSettingsService;
            _presetModeManager = tomoActivityServices.PresetManager;
        }

        public void Execute()
        {
            // The settings are looked up by the name the preset manager gives for Exposure. The
            // defocus is written to the object this call returns.
            MicroscopeSettings settingsForPreset = _settingsService.GetSettingsForPreset(_presetModeManager.GetPresetName(BusinessLogic.CommonPresetEnum.Exposure));

            settingsForPreset.Optics.Defocus = _batchParameters.BackUpBatchParameters.ExposureDefocusInMeters;
            // The log prints the backed-up value after ToMicrons with four decimals. A converted
            // value of 2.5 appears as "2.5000 µm.".
            _log.Developer2.Information("Execute",
                "Restoring batch parameter exposure defocus " + string.Format("{0:N4} µm.",
                _batchParameters.BackUpBatchParameters.ExposureDefocusInMeters.ToMicrons()));            
        }
    }
}
