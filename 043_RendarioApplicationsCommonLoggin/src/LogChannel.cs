using System;
using System.Diagnostics;
using System.Globalization;

namespace Rendario.Applications.Common.Logging
{
    /// <summary>
    /// One channel of a <see cref="LogMessage"/>: writes each entry as one line to the trace listeners,
    /// with time, severity, channel, originator, class and method.
    /// </summary>
    internal sealed class LogChannel : ILogChannel
    {
        private readonly string channelName;
        private readonly string originator;
        private readonly string className;
        private readonly TimeSpan throttleInterval;
        private readonly object synchronization = new object();
        private string lastEntry;
        private DateTime lastEntryTime;

        public LogChannel(string channelName, string originator, string className, TimeSpan throttleInterval)
        {
            this.channelName = channelName;
            this.originator = originator;
            this.className = className;
            this.throttleInterval = throttleInterval;
        }

        public void Error(string message, params object[] args) => Write("Error", null, message, args);

        public void Error(string methodName, string message, params object[] args) => Write("Error", methodName, message, args);

        public void Information(string message, params object[] args) => Write("Info", null, message, args);

        public void Information(string methodName, string message, params object[] args) => Write("Info", methodName, message, args);

        public void Fatal(string message, params object[] args) => Write("Fatal", null, message, args);

        public void Fatal(string methodName, string message, params object[] args) => Write("Fatal", methodName, message, args);

        public void Warning(string message, params object[] args) => Write("Warning", null, message, args);

        public void Warning(string methodName, string message, params object[] args) => Write("Warning", methodName, message, args);

        private void Write(string severity, string methodName, string message, object[] args)
        {
            // Arguments are only formatted in when given, so a message holding braces can be logged as is.
            string text = args != null && args.Length > 0 ? string.Format(CultureInfo.InvariantCulture, message, args) : message;
            string entry = $"{severity} | {channelName} | {originator} | {className} | {methodName} | {text}";

            DateTime now = DateTime.UtcNow;
            lock (synchronization)
            {
                // A throttled channel drops an entry that repeats the previous one within the interval.
                if (throttleInterval > TimeSpan.Zero && entry == lastEntry && now - lastEntryTime < throttleInterval)
                {
                    return;
                }

                lastEntry = entry;
                lastEntryTime = now;
            }

            Trace.WriteLine(now.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture) + " | " + entry);
        }
    }
}
