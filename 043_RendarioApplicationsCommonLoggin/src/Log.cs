namespace Rendario.Applications.Common.Logging
{
    /// <summary>
    /// The categories and severities that a log entry is written with.
    /// </summary>
    public static class Log
    {
        /// <summary>
        /// The channel a log entry goes to.
        /// </summary>
        public enum Category
        {
            Notification,
            Developer1,
            Developer2,
            User
        }

        /// <summary>
        /// How severe a log entry is, least severe first.
        /// </summary>
        public enum Severity
        {
            Low,
            Middle,
            High,
            Critical
        }
    }
}
