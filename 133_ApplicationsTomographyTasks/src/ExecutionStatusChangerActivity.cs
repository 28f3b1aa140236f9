using System;
using System.ComponentModel;
using Applications.SciencesAppsShared.Sequencer.Core;
using Applications.Tomography.Tasks.TaskScheduling;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks
{ 
    /// <summary>
    ///     Activity which changes execution status.
    /// </summary>
    [Description("Change execution status")]
    public class ExecutionStatusChangerActivity : ICustomScheduleTask, ITask
    {
        private readonly IExecutionStatus _executionStatusChanger;

        /// <summary>
        ///     Initializes a new instance of the <see cref="ExecutionStatusChangerActivity" /> class.
        /// </summary>
        /// <param name="executionStatusChanger">The Execution Status Changer.</param>
        public ExecutionStatusChangerActivity(IExecutionStatus executionStatusChanger)
        {
            _executionStatusChanger = executionStatusChanger;
        }

        /// <summary>
        ///     Gets or sets Execution Status.
        /// </summary>
        public ExecutionStatus? ExecutionStatus { get; set; }

        /// <summary>
        /// Should not be executed directly. Instead should be executed via implementing ICustomScheduleTask interface.
        /// </summary>
        /// <exception cref="NotSupportedException"></exception>
        public void Execute()
        {
            // This activity runs only through Schedule, so a direct Execute call is rejected.
            throw new NotSupportedException($"{nameof(ICustomScheduleTask)} should not call {nameof(Execute)} directly.");
        }

        public void Schedule(ITomoTaskScheduler scheduler, IActivityBuilderController builderController)
        {
            // The flags ask the scheduler to run the change on its schedule thread and to wait for
            // all parallel work, so the status change lands after the preceding steps.
            scheduler.ScheduleDecorated(builderController, $"Change execution status execution", ParallelizationType.ScheduleThread | ParallelizationType.WaitForAll, () => { ExecuteTask(); });
        }

        protected void ExecuteTask()
        {
            // ExecutionStatus must be set before scheduling. A null value throws at run time, not
            // at scheduling time.
            var executionStatus = ExecutionStatus ?? throw new ArgumentNullException(nameof(ExecutionStatus));
            _executionStatusChanger.SetState(executionStatus);
        }
    }
}
