/*
 * Prepares and runs a TEM set-optics task for the preset held in OpticsPreset. PrepareTask maps
 * the preset to its name and display name and reads that preset's optics settings from the
 * repository. It flags the task to apply the calibrated image shift and normalize lenses, and
 * Execute then runs the task. A null OpticsPreset throws ArgumentNullException inside PrepareTask,
 * so the task is not executed.
 */
using Applications.SciencesAppsShared.Types.MicroscopeConfig;
using Applications.Tomography.BusinessLogic;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;
using System;
using System.ComponentModel;

namespace Applications.Tomography.Tasks
{
    [Description("Set Optics")]
    public class SetTemOpticsActivity : IActivityWithOptics
    {
        private readonly ISetOpticsTask _setOpticsTask;
        private readonly IMicroscopeConfigRepository _microscopeSettings;
        private readonly IStatusUpdateService _statusUpdateService;
        private readonly IPresetModeManager _presetModeManager;

        public SetTemOpticsActivity(IMicroscopeConfigRepository microscopeSettings,
            ISetOpticsTask setOpticsTask,
            IStatusUpdateService statusUpdateService,
            IPresetModeManager presetModeManager)
        {
            _setOpticsTask = setOpticsTask;
            _microscopeSettings = microscopeSettings;
            _statusUpdateService = statusUpdateService;
            _presetModeManager = presetModeManager;
        }
        public CommonPresetEnum? OpticsPreset { get; set; }

        public void Execute()
        {
            PrepareTask();
            _setOpticsTask.Execute();
        }

        private void PrepareTask()
        {
            var presetName = _presetModeManager.GetPresetName(OpticsPreset ?? throw new ArgumentNullException(nameof(OpticsPreset)));
            var presetDisplayName = _presetModeManager.GetPresetDisplayName(OpticsPreset ?? throw new ArgumentNullException(nameof(OpticsPreset)));

            var optics = _microscopeSettings.GetSettingsForPreset(presetName).Optics;

            // Unlike the STEM variant, the camera length flag is not set here.
            _setOpticsTask.ApplyCalibratedImageShift = true;
            _setOpticsTask.NormalizeLenses = true;
            _setOpticsTask.OpticsSettings = optics;

            // Reported after the task is configured and before it executes; if there is no status
            // service, the message is skipped.
            _statusUpdateService?.ReportMessage("Setting optics to " + presetDisplayName + " preset.");
        }
    }
}
