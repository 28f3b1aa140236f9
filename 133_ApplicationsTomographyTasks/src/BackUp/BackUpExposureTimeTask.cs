/*
 * Composite task that checks execution status and then copies its ExposureTime into its
 * BackupParameters. Both properties must be set beforehand, as BackUpExposureTimeActivity does.
 */
using Applications.SciencesAppsShared.Sequencer.Core;
using Applications.Tomography.Tasks.Data;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks.BackUp
{
    public class BackUpExposureTimeTask : ControllableCompositeTask, IBackUpExposureTimeTask
    {
        public IBackupParameters BackupParameters { get; set; }
        public double ExposureTime { get; set; }

        protected override void OnExecute()
        {
            CheckExecutionStatus();

            BackUpExposureTime();
        }

        private void BackUpExposureTime()
        {
            BackupParameters.ExposureTime = ExposureTime;
        }
    }
}
