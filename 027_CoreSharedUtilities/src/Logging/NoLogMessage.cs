using Core.Shared.Utilities.Interfaces.Logging;

namespace Core.Shared.Utilities.Logging
{
    /// <summary>
    /// A dummy empty implementation of the <see cref="ILogMessage"/> interface.
    /// Useful for unit testing. 
    /// </summary>
    public sealed class NoLogMessage : ILogMessage
    {
        /// <summary>
        /// All four methods discard the message, so code can take an ILogMessage without
        /// LogMessage.Initialize having run.
        /// </summary>
        public void Error(string message)
        {
           // intentional: do not log
        }

        public void Information(string message)
        {
           // intentional: do not log
        }

        public void Fatal(string message)
        {
           // intentional: do not log
        }

        public void Warning(string message)
        {
           // intentional: do not log
        }
    }
}
