using System.Diagnostics;

namespace Maps.Grpc.Clients
{
    /// <summary>
    /// Writes to the Windows event log; off Windows, to the trace listeners.
    /// </summary>
    public static class Log
    {
        /// <summary>
        /// Adds an 'Error' mesage to EventLog.
        /// </summary>
        /// <param name="msg">The message to add.</param>
        public static void Error(string msg)
        {
            // There is no event log off Windows, so the message goes to the trace listeners there.
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                Trace.TraceError(msg);
                return;
            }

            // The source name is fixed; every client logs under the same event source.
            EventLog.WriteEntry("MapsGrpcServer", msg, EventLogEntryType.Error);
        }
    }
}
