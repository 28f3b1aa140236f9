/*
 * Holds the last status text and progress under one lock. Every status and progress method funnels
 * through Post, which changes the fields, snapshots both into StatusUpdateEventArgs and raises
 * StatusUpdatePosted outside the lock. The clearStatus and clearProgress overloads post the new
 * value once and then clear it, so only that post carries it. ReportMessage, ReportNotification
 * and ReportError raise MessageReported with their severity; ReportError also logs and can post
 * the error as the status.
 */
using System;
using Rendario.Applications.Common.Logging;

namespace Rendario.Applications.Common.Services
{
    /// <summary>
    /// Keeps the application's current status and progress and posts both to the listeners on
    /// every change; messages, notifications and errors go to the listeners with their severity.
    /// </summary>
    public class StatusUpdateService : IStatusUpdateService
    {
        private static readonly LogMessage Log = new LogMessage("JalsaFenCommon.Services", typeof(StatusUpdateService));
        private readonly object _sync = new object();
        private string _status;
        private double? _progress;

        public event EventHandler<StatusUpdateEventArgs> StatusUpdatePosted;

        public event EventHandler<MessageReportedEventArgs> MessageReported;

        public void ReportStatus(string message)
        {
            // Progress is left as it was, so this post carries the last progress with the new
            // text.
            Post(() => _status = message);
        }

        public void ReportStatus(string message, double progressAsPercentage)
        {
            Post(() =>
            {
                _status = message;
                _progress = progressAsPercentage;
            });
        }

        public void ReportStatus(bool clearStatus, string message)
        {
            // With clearStatus true the message is posted once and then dropped; e.g.
            // ReportStatus(true, "Moving") then ReportProgress(50) posts "Moving" first and then a
            // null status with 50.
            Post(() => _status = message, () => ClearWhen(clearStatus, ref _status));
        }

        public void ReportStatus(bool clearStatus, string message, double progressAsPercentage)
        {
            Post(() =>
            {
                _status = message;
                _progress = progressAsPercentage;
            }, () => ClearWhen(clearStatus, ref _status));
        }

        public void ClearStatus()
        {
            Post(() => _status = null);
        }

        public void ReportProgress(double progressAsPercentage)
        {
            // The status is kept, so this post repeats the last text with the new progress.
            Post(() => _progress = progressAsPercentage);
        }

        public void ReportProgress(bool clearProgress, double progressAsPercentage)
        {
            Post(() => _progress = progressAsPercentage, () =>
            {
                if (clearProgress)
                {
                    _progress = null;
                }
            });
        }

        public void ClearProgress()
        {
            Post(() => _progress = null);
        }

        public void ReportMessage(string message)
        {
            Report(message, null, MessageSeverity.Message);
        }

        public void ReportNotification(string notificationMessage, string caption = null)
        {
            Report(notificationMessage, caption, MessageSeverity.Notification);
        }

        public void ReportError(string errorMessage, string caption = null, bool reportStatusMessage = false)
        {
            // Logged before listeners are told, so the error is recorded even if a handler throws.
            Log.Developer2.Error("ReportError", errorMessage);
            Report(errorMessage, caption, MessageSeverity.Error);
            if (reportStatusMessage)
            {
                // Goes through Post, so the error status also carries the current progress.
                ReportStatus(errorMessage);
            }
        }

        private void Report(string message, string caption, MessageSeverity severity)
        {
            MessageReported?.Invoke(this, new MessageReportedEventArgs(message, caption, severity));
        }

        /// <summary>
        /// Applies the change and posts the status and progress that result; the clear-after step
        /// runs once they are posted, so the next post no longer carries what was cleared.
        /// </summary>
        private void Post(Action change, Action afterPost = null)
        {
            StatusUpdateEventArgs args;
            lock (_sync)
            {
                change();
                args = new StatusUpdateEventArgs(_status, _progress);
                afterPost?.Invoke();
            }

            // Raised outside the lock, so a handler can report again without waiting on _sync.
            StatusUpdatePosted?.Invoke(this, args);
        }

        private static void ClearWhen(bool clear, ref string value)
        {
            if (clear)
            {
                value = null;
            }
        }
    }
}
