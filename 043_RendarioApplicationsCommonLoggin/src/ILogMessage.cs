namespace Rendario.Applications.Common.Logging
{
    public interface ILogMessage
    {
        /// <summary>
        /// Returns an ILogMessage, so the same channels can be reached through the throttled
        /// variant.
        /// </summary>
        ILogMessage Throttled { get; }

        ILogChannel Notification { get; }
        ILogChannel Developer1 { get; }
        ILogChannel Developer2 { get; }

        /// <summary>
        /// Writes a debugging entry with the exception that it tells of.
        /// </summary>
        void Debug(string message, System.Exception exception);
    }
}
