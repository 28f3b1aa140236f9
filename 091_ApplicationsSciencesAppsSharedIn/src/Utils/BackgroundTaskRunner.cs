/*
 * Runs an ITask on the thread pool and reports to the status update service. It posts start,
 * completed and stopped lines, and forwards messages, notifications and errors from tasks that are
 * also IFeedbackSource while they run. Every run ends by raising TaskCompleted on the pool thread
 * with the task, a completion status and any exception. Exceptions from the task go out through
 * that event rather than through the returned Task.
 */
using System;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;
using ThreadingTask = System.Threading.Tasks.Task;

namespace Applications.SciencesAppsShared.InfrastructureWpf.Utils
{
    /// <summary>
    /// Runs a task off the calling thread, tells its messages, notifications and errors to the status update
    /// service while it runs, and raises <see cref="TaskCompleted"/> with how it ended.
    /// </summary>
    public class BackgroundTaskRunner
    {
        private readonly IStatusUpdateService _statusUpdateService;

        public BackgroundTaskRunner(IStatusUpdateService statusUpdateService)
        {
            _statusUpdateService = statusUpdateService;
        }

        public event EventHandler<TaskCompletedEventArgs> TaskCompleted;

        public ThreadingTask StartTaskAsync(ITask task, string taskName)
        {
            return ThreadingTask.Run(() => Run(task, taskName));
        }

        private void Run(ITask task, string taskName)
        {
            // Handlers are attached before Execute and removed in finally, so the task's feedback
            // reaches the service only during this run, even when Execute throws.
            var feedback = task as IFeedbackSource;
            if (feedback != null)
            {
                feedback.MessagePosted += OnMessagePosted;
                feedback.NotificationPosted += OnNotificationPosted;
                feedback.ErrorPosted += OnErrorPosted;
            }

            // The status stays Completed only if Execute returns. The specific exceptions are
            // caught first, so a stop maps to Stopped, a failure to Failed and anything else to
            // Error.
            var status = TaskCompletionStatus.Completed;
            Exception exception = null;
            try
            {
                _statusUpdateService?.ReportStatus($"{taskName} started.");
                task.Execute();
                _statusUpdateService?.ReportStatus($"{taskName} completed.");
            }
            catch (TaskStoppedException e)
            {
                status = TaskCompletionStatus.Stopped;
                exception = e;
                // Only a stop posts a status line here; failures and errors post nothing and reach
                // listeners through TaskCompleted alone.
                _statusUpdateService?.ReportStatus($"{taskName} stopped.");
            }
            catch (TaskFailedException e)
            {
                status = TaskCompletionStatus.Failed;
                exception = e;
            }
            catch (Exception e)
            {
                status = TaskCompletionStatus.Error;
                exception = e;
            }
            finally
            {
                if (feedback != null)
                {
                    feedback.MessagePosted -= OnMessagePosted;
                    feedback.NotificationPosted -= OnNotificationPosted;
                    feedback.ErrorPosted -= OnErrorPosted;
                }
            }

            // Raised after the finally block on the pool thread, so handlers that touch the UI
            // must move to its thread themselves.
            TaskCompleted?.Invoke(this, new TaskCompletedEventArgs(task, status, exception));
        }

        /// <summary>
        /// The null-conditional calls let the runner work with no status service, in which case
        /// feedback is dropped.
        /// </summary>
        private void OnMessagePosted(object sender, Rendario.EventArgs<string> e) => _statusUpdateService?.ReportMessage(e.Data);

        private void OnNotificationPosted(object sender, FeedbackSourceEventArgs e) => _statusUpdateService?.ReportNotification(e.Message, e.Caption);

        private void OnErrorPosted(object sender, FeedbackSourceEventArgs e) => _statusUpdateService?.ReportError(e.Message, e.Caption);
    }
}
