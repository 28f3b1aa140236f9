using System;

namespace Rendario.Applications.Common.Services
{
    /// <summary>
    /// A message reported to the user, with its caption and severity.
    /// </summary>
    public class MessageReportedEventArgs : EventArgs
    {
        public MessageReportedEventArgs(string message, string caption, MessageSeverity severity)
        {
            Message = message;
            Caption = caption;
            Severity = severity;
        }

        public string Message { get; }

        public string Caption { get; }

        public MessageSeverity Severity { get; }
    }
}
