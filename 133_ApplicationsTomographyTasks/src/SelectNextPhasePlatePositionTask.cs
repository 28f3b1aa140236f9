/*
 * Runs the wrapped preset-position subtask to move to the next phase plate position, then waits an
 * interruptable settling time. SettlingTime is read from configuration once, in the constructor,
 * and falls back to 30 when the config value is missing.
 */
using Applications.Tomography.Tasks.Data;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Tasks;
using Rendario.Applications.Common.Types;

namespace Applications.Tomography.Tasks
{
    public class SelectNextPhasePlatePositionTask : ControllableCompositeTask, ISelectNextPhasePlatePositionTask
    {
        /// <summary>
        /// Fallback settling time, in seconds according to the status message, used when
        /// configuration supplies no value.
        /// </summary>
        public const double SettlingTimeDefault = 30.0;

        private readonly IConfigHelper _configHelper;
        private readonly SelectNextPhasePlatePresetPositionTask _selectNextPhasePlateTask;

        public SelectNextPhasePlatePositionTask(SelectNextPhasePlatePresetPositionTask task, IConfigHelper configHelper)
        {
            _selectNextPhasePlateTask = task;
            _configHelper = configHelper;

            // Read only here, so a later config change reaches only new instances or an explicit
            // SettlingTime assignment.
            RetrieveDefaultSettings();
        }

        // timing settings:
        public double SettlingTime { get; set; }

        protected override void OnExecute()
        {
            ExecuteSubTask(_selectNextPhasePlateTask);

            // Wait phase change
            ShowMessage($"Settling phase plate for {SettlingTime} sec.");
            // The ToMilli result is cast to int, which drops any fractional part before the delay.
            InterruptableDelay((int)SettlingTime.ToMilli());
            ShowMessage("Finished settling phase plate.");
        }

        private void RetrieveDefaultSettings()
        {
            // The config lookup returns a nullable double; a null result falls back to
            // SettlingTimeDefault.
            SettlingTime = _configHelper.GetDoubleFromConfig("PhasePlateSettingsGroup/ActivatePhasePlateSettings",
                "SettlingTime") ?? SettlingTimeDefault;
        }
    }
}
