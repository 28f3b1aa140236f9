using System;

namespace Rendario.Applications.Common.Logging
{
    /// <summary>
    /// The log of one class: a notification channel and two developer channels, each writing to the
    /// trace listeners; <see cref="Throttled"/> gives the same channels dropping repeated entries.
    /// </summary>
    public sealed class LogMessage : ILogMessage
    {
        private static readonly TimeSpan ThrottleInterval = TimeSpan.FromMinutes(1);

        private readonly string originator;
        private readonly Type typeUsingThisLogMessage;
        private readonly Lazy<ILogMessage> throttled;

        public LogMessage(string originator, Type typeUsingThisLogMessage)
            : this(originator, typeUsingThisLogMessage, TimeSpan.Zero)
        {
        }

        private LogMessage(string originator, Type typeUsingThisLogMessage, TimeSpan throttleInterval)
        {
            this.originator = originator;
            this.typeUsingThisLogMessage = typeUsingThisLogMessage;
            string className = typeUsingThisLogMessage?.Name;
            Notification = new LogChannel(nameof(Notification), originator, className, throttleInterval);
            Developer1 = new LogChannel(nameof(Developer1), originator, className, throttleInterval);
            Developer2 = new LogChannel(nameof(Developer2), originator, className, throttleInterval);
            throttled = new Lazy<ILogMessage>(() => throttleInterval > TimeSpan.Zero
                ? this
                : new LogMessage(this.originator, this.typeUsingThisLogMessage, ThrottleInterval));
        }

        public ILogMessage Throttled => throttled.Value;

        public ILogChannel Notification { get; }

        public ILogChannel Developer1 { get; }

        public ILogChannel Developer2 { get; }

        /// <summary>
        /// The developer channel under the name that some callers use: the first one.
        /// </summary>
        public ILogChannel Developer => Developer1;

        // Debugging entries go to the most detailed developer channel.
        public void Debug(string message, Exception exception) => Developer2.Information(message + Environment.NewLine + exception);
    }
}
