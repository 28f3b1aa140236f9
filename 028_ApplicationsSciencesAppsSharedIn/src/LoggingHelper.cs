namespace Applications.SciencesAppsShared.Infrastructure.Common
{
    using System;
    using Rendario.Applications.Common.Logging;

    /// <summary>
    /// Provides convenience methods/extensions for logging.
    /// </summary>
    public static class LoggingHelper
    {
        /// <summary>
        /// Logs the message depenidng on category and severity. Please be aware to log notification category together with severity information.
        /// </summary>
        /// <param name="logger">The logger.</param>
        /// <param name="logMessage">The log message.</param>
        /// <param name="severity">The severity.</param>
        /// <param name="category">The category.</param>
        /// <exception cref="ArgumentOutOfRangeException">If your enum does not contain the specified value.</exception>
        public static void LogMessage(this LogMessage logger, string logMessage, Log.Severity severity, Log.Category category)
        {
            // Unknown category values, including casts of undefined integers, throw instead of
            // being dropped.
            switch (category)
            {
                case Log.Category.Developer1:
                    LogMessageForLogChannel(logMessage, severity, logger.Developer1);
                    break;
                case Log.Category.Developer2:
                    LogMessageForLogChannel(logMessage, severity, logger.Developer2);
                    break;
                case Log.Category.Notification:
                    LogMessageForLogChannel(logMessage, severity, logger.Notification);
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(category), category, null);
            }
        }

        private static void LogMessageForLogChannel(string logMessage, Log.Severity severity, ILogChannel logChannel)
        {
            // Severity maps to channel level as follows: Low to Information, Middle to Warning,
            // High to Error and Critical to Fatal.
            switch (severity)
            {
                case Log.Severity.High:
                    logChannel.Error(logMessage);
                    break;
                case Log.Severity.Critical:
                    logChannel.Fatal(logMessage);
                    break;
                case Log.Severity.Low:
                    logChannel.Information(logMessage);
                    break;
                case Log.Severity.Middle:
                    logChannel.Warning(logMessage);
                    break;
                default:
                    // An undefined severity throws after the category was already chosen, so
                    // nothing is logged.
                    throw new ArgumentOutOfRangeException(nameof(severity), severity, null);
            }

            return;
        }
    }
}
