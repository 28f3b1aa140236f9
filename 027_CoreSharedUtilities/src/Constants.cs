/*
 * Collects shared string and timing values: the CSV log header and originator, setting keys named
 * after themselves, placeholder texts, HTTP header names, the minimum timer interval and a builder
 * for HTTP service URLs.
 */
using System;

namespace Core.Shared.Utilities
{
    public static class Constants
    {
        public static string LogHeader => @"Date, Time, Originator, ClassName, Severity, ProcessId, ThreadId, Message";
        public static string LogOriginator => "Shared.Utilities";

        /// <summary>
        /// nameof makes each of these keys equal to its own property name, so RunAsService yields
        /// the text RunAsService.
        /// </summary>
        public static string RunAsService => nameof(RunAsService);

        public static string LaunchDebugger => nameof(LaunchDebugger);

        public static string HostConfigDir => nameof(HostConfigDir);

        public static string DMPConfigDir => nameof(DMPConfigDir);

        public static string NotAvailable => "<not available>";
        public static string NoException => "<no exception>";
        public static string Unknown => "<unknown>";
        public static string Offline => "<offline>";
        public static string LocalHost => "localhost";

        private const string Binding = "http";

        /// <summary>
        /// Reading the const declared below is valid because consts are compile-time values;
        /// TimerBase.Start rejects intervals shorter than this 20 ms.
        /// </summary>
        public static TimeSpan MinimumTimerInterval { get; } = TimeSpan.FromMilliseconds(MinimumTimerIntervalInMilliseconds);

        private const int MinimumTimerIntervalInMilliseconds = 20;

        public static string GetServiceURL(string ipAddressOrHostName, uint portNumber) =>
            $"{Binding}://{ipAddressOrHostName}:{portNumber}";

        public static string ContentDisposition => @"Content-Disposition";

        public static string ContentType => @"Content-Type";

        public static string WhiteSpace => @" ";
    }
}
