/*
 * Prepares and runs a STEM set-optics task for the preset held in OpticsPreset. PrepareTask
 * resolves the preset's internal name and display name, then loads that preset's optics from the
 * microscope settings repository. It flags the task to apply the calibrated image shift, normalize
 * lenses and set the camera length, and Execute then runs the task. OpticsPreset must be set
 * first, because a null value throws ArgumentNullException before the task is configured.
 */
using Applications.SciencesAppsShared.Types.MicroscopeConfig;
using Applications.Tomography.BusinessLogic;
using Applications.Tomography.Datamodel.HolderCalibration;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;
using System.ComponentModel;
using System;

namespace Applications.Tomography.Tasks
{
   [Description("Set Optics")]
    public class SetStemOpticsActivity : IActivityWithOptics
   {
        private readonly ISetStemOpticsTask _setStemOpticsTask;
        private readonly IMicroscopeConfigRepository _microscopeSettings;
        private readonly IStatusUpdateService _statusUpdateService;
        private readonly IPresetModeManager _presetModeManager;

        public SetStemOpticsActivity(IMicroscopeConfigRepository microscopeSettings,
            ISetStemOpticsTask setStemOpticsTask,
            IStatusUpdateService statusUpdateService,
            IPresetModeManager presetModeManager)
        {
            _setStemOpticsTask = setStemOpticsTask;
            _microscopeSettings = microscopeSettings;
            _statusUpdateService = statusUpdateService;
            _presetModeManager = presetModeManager;
        }
        public CommonPresetEnum? OpticsPreset { get; set; }

        public void Execute()
        {
            PrepareTask();
            _setStemOpticsTask.Execute();
        }

        private void PrepareTask()
        {
            // The null check is repeated on the next line, but the first check already throws, so
            // the second one never sees null.
            var presetName = _presetModeManager.GetPresetName(OpticsPreset ?? throw new ArgumentNullException(nameof(OpticsPreset)));
            var presetDisplayName = _presetModeManager.GetPresetDisplayName(OpticsPreset ?? throw new ArgumentNullException(nameof(OpticsPreset)));

            var optics = _microscopeSettings.GetSettingsForPreset(presetName).Optics;

            // The STEM variant also sets SetCameraLength, which SetTemOpticsActivity does not.
            _setStemOpticsTask.ApplyCalibratedImageShift = true;
            _setStemOpticsTask.NormalizeLenses = true;
            _setStemOpticsTask.OpticsSettings = optics;
            _setStemOpticsTask.SetCameraLength = true;

            // The status message is skipped when no status service was given, and the task still
            // runs.
            _statusUpdateService?.ReportMessage("Setting optics to " + presetDisplayName + " preset.");
        }
   }
}
