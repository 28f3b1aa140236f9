using System;

namespace JalsaFen.VallaRex.IOM4
{
    /// <summary>
    /// Messages for errors that the IOM servers report.
    /// </summary>
    public static class ErrorCodes
    {
        /// <summary>
        /// The message for a failed server call: the operation that failed, then the server's message.
        /// </summary>
        public static string OverrideCOMMessage(this Exception exception, string operationName)
            => $"{operationName} failed: {exception.Message}";
    }
}
