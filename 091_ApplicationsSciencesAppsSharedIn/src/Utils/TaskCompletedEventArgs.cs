using System;
using Rendario.Applications.Common.Tasks;

namespace Applications.SciencesAppsShared.InfrastructureWpf.Utils
{
    public class TaskCompletedEventArgs : EventArgs
    {
        public TaskCompletedEventArgs(ITask task, TaskCompletionStatus completionStatus, Exception exception)
        {
            Task = task;
            CompletionStatus = completionStatus;
            Exception = exception;
        }

        public ITask Task { get; }

        public TaskCompletionStatus CompletionStatus { get; }

        /// <summary>
        /// What ended the task when it did not run to its end.
        /// </summary>
        public Exception Exception { get; }
    }
}
