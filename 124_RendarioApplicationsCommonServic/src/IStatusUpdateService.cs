namespace Rendario.Applications.Common.Services
{
    /// <summary>
    /// Shows the user what the application is doing: its status, its messages and its errors.
    /// </summary>
    public interface IStatusUpdateService
    {
        void ReportStatus(string status);

        /// <summary>
        /// Reports the status and whether the application is busy with it.
        /// </summary>
        void ReportStatus(bool busy, string status);

        void ClearStatus();

        void ClearProgress();

        void ReportMessage(string message);

        void ReportNotification(string notification);

        /// <summary>
        /// Reports an error, under the caption when one is given; reportStatusMessage also shows it
        /// as the status, and sendEmail mails it to the operator.
        /// </summary>
        void ReportError(string message, string caption = null, bool reportStatusMessage = false, bool sendEmail = false);
    }
}
