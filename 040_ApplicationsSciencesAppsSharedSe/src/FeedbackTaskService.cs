/*
 * Relays a feedback source's error, message and notification events to a status update service
 * while subscribed. Errors and notifications go through the IReporting interface, plain messages
 * through ReportStatus. An event whose text is null or empty is dropped before reaching the
 * service. Subscribe and unsubscribe attach and detach the same three handlers, so they must be
 * called in pairs.
 */
using System;
using Rendario;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;

namespace Applications.SciencesAppsShared.Sequencer.Core
{
    public class FeedbackTaskService : ITaskService
    {
        private IFeedbackSource Task { get; }
        private IStatusUpdateService StatusUpdateService { get; }

        public FeedbackTaskService(IFeedbackSource task, IStatusUpdateService statusUpdateService)
        {
            Task = task;
            StatusUpdateService = statusUpdateService;
        }

        public void SubscribeToService()
        {
            // Each handler is added once per call, so subscribing twice without unsubscribing
            // would report each event twice.
            Task.ErrorPosted += OnErrorPosted;
            Task.MessagePosted += OnMessagePosted;
            Task.NotificationPosted += OnNotificationPosted;
        }

        public void UnSubscribeFromService()
        {
            Task.ErrorPosted -= OnErrorPosted;
            Task.MessagePosted -= OnMessagePosted;
            Task.NotificationPosted -= OnNotificationPosted;
        }

        private void OnErrorPosted(object sender, FeedbackSourceEventArgs e)
        {
            // A caption alone is not reported; the message text must be non-empty.
            if (IsStringInvalid(e.Message))
            {
                return;
            }

            ((IReporting)StatusUpdateService).ReportError(e.Message, e.Caption, true);
        }

        private void OnMessagePosted(object sender, EventArgs<string> e)
        {
            if (IsStringInvalid(e.Data))
            {
                return;
            }

            StatusUpdateService.ReportStatus(e.Data);
        }

        /// <summary>
        /// The cast to IReporting throws InvalidCastException if the status update service does not
        /// also implement that interface.
        /// </summary>
        private void OnNotificationPosted(object sender, FeedbackSourceEventArgs e)
        {
            if (IsStringInvalid(e.Message))
            {
                return;
            }

            ((IReporting)StatusUpdateService).ReportNotification(e.Message, e.Caption);
        }

        private bool IsStringInvalid(string str)
        {
            return String.IsNullOrEmpty(str);
        }
    }
}
