/*
 * Wraps the file-conflict check task so the scheduler can run it, instead of running it directly.
 * Schedule registers two decorated steps. The preparation step copies batch mode, output file name
 * and output directory from the shared activity data into the task. The execution step then runs
 * the task. Execute always throws, so this activity can only be driven through Schedule.
 */
using Applications.SciencesAppsShared.Sequencer.Core;
using Applications.Tomography.Tasks.Data;
using Applications.Tomography.Tasks.TaskScheduling;
using JetBrains.Annotations;
using System.ComponentModel;

namespace Applications.Tomography.Tasks.CheckAndNotify
{
    [Description("Check and notify if file exists")]
    public class CheckAndNotifyIfFileExistsActivity : ICustomScheduleTask
    {
        private readonly ITomoActivityData _activityData;
        private readonly ICheckAndNotifyIfFileExistsTask _checkAndNotifyIfFileExistsTask;

        public CheckAndNotifyIfFileExistsActivity([NotNull] ITomoActivityData activityData, [NotNull] ICheckAndNotifyIfFileExistsTask checkAndNotifyIfFileExistsTask)
        {
            _activityData = activityData;
            _checkAndNotifyIfFileExistsTask = checkAndNotifyIfFileExistsTask;
        }

        public void Execute()
        {
            // Unconditional: any caller that invokes Execute instead of Schedule gets a
            // NotSupportedException.
            throw new System.NotSupportedException("ICustomScheduleTask should not call Execute directly.");
        }

        public void Schedule(ITomoTaskScheduler scheduler, IActivityBuilderController builderController)
        {
            // Preparation is registered first because it fills the FileName, FileDirectory and
            // BatchMode properties that the execution step's check reads.
            scheduler.ScheduleDecorated(builderController, "Check and notify if file exists preparation", ParallelizationType.ScheduleThread, PrepareTask);
            // The execution step carries the ChangeImageFile flag, and the task is handed over as
            // its dependent task.
            scheduler.ScheduleDecorated(builderController, "Check and notify if file exists execution", ParallelizationType.ScheduleThread | ParallelizationType.ChangeImageFile, ExecuteTask, dependentTasks: _checkAndNotifyIfFileExistsTask);
        }
        
        private void PrepareTask()
        {
            // Values are copied when the step runs, not in the constructor, so they reflect the
            // session and output settings current at that time.
            _checkAndNotifyIfFileExistsTask.BatchMode = _activityData.SessionParameters.BatchMode;
            _checkAndNotifyIfFileExistsTask.FileName = _activityData.OutputParameters.OutputFileName;
            _checkAndNotifyIfFileExistsTask.FileDirectory = _activityData.OutputParameters.GetFileDirectory();
        }

        private void ExecuteTask()
        {
            _checkAndNotifyIfFileExistsTask.Execute();
        }
    }
}
