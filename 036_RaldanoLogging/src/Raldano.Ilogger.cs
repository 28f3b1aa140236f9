using System.Collections.Generic;
using Raldano.Logging.MessageItems;

namespace Raldano.Logging
{
    /// <summary>
    /// Specifies log message severity.
    /// </summary>
    public enum Severity
    {
        /// <summary>
        /// Lower values are more severe: Emergency is 0 and Debug is 7.
        /// </summary>
        Emergency = 0,
        Alert = 1,
        Critical = 2,
        Error = 3,
        Warning = 4,
        Notice = 5,
        Informational = 6,
        Debug = 7
    }

    /// <summary>
    /// Logger interface.
    /// </summary>
    public interface ILogger
    {
        /// <summary>
        /// Logs a message with specified list of items.
        /// </summary>
        void Log(string message, IEnumerable<MessageItem> items = null);
    }
}
