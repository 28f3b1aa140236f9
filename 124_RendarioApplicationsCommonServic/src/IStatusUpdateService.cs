using System;

namespace Rendario.Applications.Common.Services
{
    /// <summary>
    /// Shows the user what the application is doing: its status and progress, beside the messages
    /// and errors it reports, and tells listeners of each.
    /// </summary>
    public interface IStatusUpdateService : IReporting
    {
        event EventHandler<StatusUpdateEventArgs> StatusUpdatePosted;

        event EventHandler<MessageReportedEventArgs> MessageReported;

        void ReportStatus(string message);

        void ReportStatus(string message, double progressAsPercentage);

        /// <summary>
        /// Reports the status; clearStatus clears it again once it has been shown.
        /// </summary>
        void ReportStatus(bool clearStatus, string message);

        void ReportStatus(bool clearStatus, string message, double progressAsPercentage);

        void ClearStatus();

        void ReportProgress(bool clearProgress, double progressAsPercentage);

        void ClearProgress();
    }
}
