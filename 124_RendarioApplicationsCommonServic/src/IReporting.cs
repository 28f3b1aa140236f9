namespace Rendario.Applications.Common.Services
{
    /// <summary>
    /// Reports messages, notifications, errors and progress to the user.
    /// </summary>
    public interface IReporting
    {
        void ReportMessage(string message);

        void ReportNotification(string notificationMessage, string caption = null);

        /// <summary>
        /// Reports an error, under the caption when one is given; reportStatusMessage also shows it
        /// as the status.
        /// </summary>
        void ReportError(string errorMessage, string caption = null, bool reportStatusMessage = false);

        void ReportProgress(double progressAsPercentage);
    }
}
