using System.Diagnostics;

namespace Maps.Grpc.Clients
{
    /// <summary>
    /// Writes to the Windows event log, so these calls work only on Windows.
    /// </summary>
    public static class Log
    {
        /// <summary>
        /// Adds an 'Error' mesage to EventLog.
        /// </summary>
        /// <param name="msg">The message to add.</param>
        public static void Error(string msg)
        {
            // The source name is fixed; every client logs under the same event source.
            EventLog.WriteEntry("MapsGrpcServer", msg, EventLogEntryType.Error);
        }
    }
}
