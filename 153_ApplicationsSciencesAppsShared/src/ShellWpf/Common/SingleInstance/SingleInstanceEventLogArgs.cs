using System.Diagnostics;

namespace Applications.SciencesAppsShared.ShellWpf.Common.SingleInstance
{
    /// <summary>
    /// An entry for the event log: its source, message and type.
    /// </summary>
    public sealed class SingleInstanceEventLogArgs
    {
        public SingleInstanceEventLogArgs(string source, string message, EventLogEntryType messageType)
        {
            Source = source;
            Message = message;
            MessageType = messageType;
        }

        public string Source { get; }

        public string Message { get; }

        public EventLogEntryType MessageType { get; }
    }
}
