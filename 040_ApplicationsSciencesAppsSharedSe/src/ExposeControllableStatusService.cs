/*
 * Mirrors a controllable task's execution status onto a shared IExecutionStatus. Subscribing
 * attaches a handler to the task's ExecutionStatusChange event, and each change is mapped to the
 * matching ExecutionStatus value. Only Running, Paused and Stopping are pushed on; the other known
 * states leave the last value in place.
 */
using System;
using Rendario;
using Rendario.Applications.Common.Tasks;


namespace Applications.SciencesAppsShared.Sequencer.Core
{
    public class ExposeControllableStatusService : ITaskService
    {
        private IControllableTask Task { get; }
        private IExecutionStatus ExecutionStatus { get; }

        public ExposeControllableStatusService(IControllableTask task, IExecutionStatus executionStatus)
        {
            Task = task;
            ExecutionStatus = executionStatus;
        }

        public void SubscribeToService()
        {
            // Subscribe and unsubscribe must be paired, since a handler left attached keeps
            // pushing states after the task's use ends.
            Task.ExecutionStatusChange += OnExecutionStatusChange;
        }

        public void UnSubscribeFromService()
        {
            Task.ExecutionStatusChange -= OnExecutionStatusChange;
        }

        private void OnExecutionStatusChange(object sender, EventArgs<TaskExecutionStatus> e)
        {
            switch (e.Data)
            {
                case TaskExecutionStatus.Running:
                    // The full namespace is needed because inside this class the bare name
                    // ExecutionStatus resolves to the property, not to the enum type.
                    ExecutionStatus.SetState(Applications.SciencesAppsShared.Sequencer.Core.ExecutionStatus.Running);
                    break;
                case TaskExecutionStatus.Paused:
                    ExecutionStatus.SetState(Applications.SciencesAppsShared.Sequencer.Core.ExecutionStatus.Paused);
                    break;
                case TaskExecutionStatus.Stopping:
                    ExecutionStatus.SetState(Applications.SciencesAppsShared.Sequencer.Core.ExecutionStatus.Stopping);
                    break;
                // Ready, Stopped, Idle and Faulted set nothing, so after a stop the shared status
                // still reads Stopping.
                case TaskExecutionStatus.Ready:
                case TaskExecutionStatus.Stopped:
                case TaskExecutionStatus.Idle:
                case TaskExecutionStatus.Faulted:
                    break;
                default:
                    // Reached only for a TaskExecutionStatus value not listed above.
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
