/*
 * Hands the camera exposure time of the exposure preset to a back-up task and then runs that task.
 * PrepareTask must run first because the task uses its BackupParameters and ExposureTime
 * properties when it executes.
 */
using System.ComponentModel;
using Applications.Tomography.BusinessLogic;
using Applications.Tomography.Tasks.Data;
using Applications.SciencesAppsShared.Types.MicroscopeConfig;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks.BackUp
{
    [Description("Back-Up Parameters")]
    public class BackUpExposureTimeActivity : ITask
    {
        private readonly IPresetModeManager _presetModeManager;
        private readonly ITomoActivityData _activityData;
        private readonly IBackUpExposureTimeTask _backUpExposureTimeTask;

        public BackUpExposureTimeActivity(ITomoActivityData activityData, IBackUpExposureTimeTask backUpExposureTimeTask, IPresetModeManager presetManager)
        {
            _activityData = activityData;
            _backUpExposureTimeTask = backUpExposureTimeTask;
            _presetModeManager = presetManager;
        }

        public void Execute()
        {
            PrepareTask();
            _backUpExposureTimeTask.Execute();
        }

        private void PrepareTask()
        {
            // The task writes into whatever BackupParameters object it is given here, which is the
            // one from the activity data.
            _backUpExposureTimeTask.BackupParameters = _activityData.BackupParameters;
            var presetForExposure = _presetModeManager.GetPresetName(CommonPresetEnum.Exposure);
            // Settings are looked up by the name the preset manager maps to the Exposure role.
            var acquisitionSettings = _activityData.TomoSequencerSettings.MicroscopeSettingsService.GetSettingsForPreset(presetForExposure).Acquisition;
            _backUpExposureTimeTask.ExposureTime = acquisitionSettings.Camera.ExposureTime;
        }
    }
}
