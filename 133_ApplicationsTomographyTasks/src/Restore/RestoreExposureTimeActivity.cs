/*
 * Restores the exposure time saved in the backup parameters by delegating to a restore task.
 * Execute first copies the backed-up ExposureTime and an exposure time helper into the task, then
 * runs it. The task cannot work without these values, so the order matters. When no helper is
 * injected, the constructor builds one for the Exposure preset from the settings repository,
 * status update service, microscope service and preset manager.
 */
using Applications.Tomography.BusinessLogic;
using Applications.Tomography.Tasks.Data;
using Applications.Tomography.Tasks.Util;
using Rendario.Applications.Common.Tasks;
using System.ComponentModel;

namespace Applications.Tomography.Tasks.Restore
{
    [Description("Restore Exposure Time")]
    public class RestoreExposureTimeActivity : ITask
    {
        private readonly ITomoActivityData _activityData;
        private readonly IRestoreExposureTimeTask _restoreExposureTimeTask;
        private readonly IUpdateExposureTimeHelper _updateExposureTimeHelper;

        /// <summary>
        /// The helper parameter is optional. If the caller passes null or leaves it out, the
        /// default below is built, which is the case when the builder constructs this activity.
        /// </summary>
        public RestoreExposureTimeActivity(ITomoActivityData activityData, ITomoActivityServices activityServices, IRestoreExposureTimeTask restoreExposureTimeTask, IPresetModeManager presetManager, IUpdateExposureTimeHelper updateExposureTimeHelper = null)
        {
            _activityData = activityData;
            _restoreExposureTimeTask = restoreExposureTimeTask;

            _updateExposureTimeHelper = updateExposureTimeHelper ?? new UpdateExposureTimeHelper(_activityData.TomoSequencerSettings.MicroscopeSettingsService,
                                                                        activityServices.StatusUpdateService,
                                                                        activityServices.MicroscopeService,                                                               
                                                                        CommonPresetEnum.Exposure,
                                                                        presetManager);
        }

        /// <summary>
        /// PrepareTask must run first, because the task reads ExposureTime and
        /// UpdateExposureTimeHelper when it executes.
        /// </summary>
        public void Execute()
        {
            PrepareTask();

            _restoreExposureTimeTask.Execute();
        }

        private void PrepareTask()
        {            
            // The value is read from the backup at Execute time, not at construction, so it
            // reflects the backup as it stands when the activity runs.
            _restoreExposureTimeTask.ExposureTime = _activityData.BackupParameters.ExposureTime;
            _restoreExposureTimeTask.UpdateExposureTimeHelper = _updateExposureTimeHelper;
        }
    }
}
