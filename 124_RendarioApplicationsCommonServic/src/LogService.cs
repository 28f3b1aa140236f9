using System;
using Rendario.Applications.Common.Logging;

namespace Rendario.Applications.Common.Services
{
    /// <summary>
    /// Writes log entries to the channel of their category (a user entry goes to the notification channel).
    /// </summary>
    public class LogService : ILogService
    {
        public void WriteException(string message, Log.Category category, string originator, Exception exception)
        {
            var log = new LogMessage(originator, typeof(LogService));
            var channel = category == Log.Category.Developer1 ? log.Developer1
                : category == Log.Category.Developer2 ? log.Developer2
                : log.Notification;
            channel.Error(message + Environment.NewLine + exception);
        }
    }
}
