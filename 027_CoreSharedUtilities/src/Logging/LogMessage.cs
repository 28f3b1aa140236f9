/*
 * Process-wide logging front end. Initialize sets up shared static state: process name and id, a
 * dedicated dispatcher, an optional custom sink, and a log file of a caller-chosen type named
 * after the process. Each instance carries an originator and a class name and builds formatted
 * lines on the caller's thread. It then posts the writes to the dispatcher, so file output happens
 * in order, off the calling thread. Terminate drains the dispatcher and clears the state, after
 * which Initialize may be called again.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using Core.Shared.Utilities.Dispatcher;
using Core.Shared.Utilities.Interfaces.Dispatcher;
using Core.Shared.Utilities.Interfaces.Logging;
using Core.Shared.Utilities.Extensions;

namespace Core.Shared.Utilities.Logging
{
    /// <summary>
    /// Non-static class, an object can be passed in the constructor and used to log messages to the log file.
    /// To be used by the client using the assembly.
    /// There's some additional data added to the message:
    /// <list type="bullet">
    /// <item>originator</item>
    /// <item>className</item>
    /// <item>severity: “Info”, “Warning”, “Error”, “Fatal”</item>
    /// <item>timestamp: “yyyy-MM-dd, HH:mm:ss.fffffff”</item>
    /// <item>processId</item>
    /// <item>threadId</item>
    /// </list>
    /// </summary>
    public sealed class LogMessage : ILogMessage
    {
        /// <summary>
        /// Identifier passed to the dispatcher that is created for logging.
        /// </summary>
        private const string LoggerDispatcherId = "LoggerDispatcher";
        
        /// <summary>
        /// Guards Initialize and Terminate so that setup and teardown of the shared static state
        /// never overlap.
        /// </summary>
        private static object Synchronization { get; } = new object();

        private static string ProcessName { get; set; }
        private static int ProcessId { get; set; }

        /// <summary>
        /// Optional callback that receives every formatted line before it is written to the file.
        /// It may be null.
        /// </summary>
        private static Action<string> CustomLogAction { get; set; }

        private static Dispatcher.Dispatcher Dispatcher { get; set; }
        private static ILogFile LogFile { get; set; }

        private string Originator { get; }
        private string ClassName { get; }

        public static bool Initialized { get; private set; }


        /// <summary>
        /// Throws if called twice without Terminate in between. The generic parameter lets callers
        /// choose the file implementation, for example one that writes nothing, in tests.
        /// </summary>
        public static void Initialize<TLog>(LoggingConfiguration configuration, Action<string> customLogAction) where TLog : ILogFile, new()
        {
            lock (Synchronization)
            {
                if (Initialized)
                {
                    throw new InvalidOperationException("Already initialized, call Terminate() first.");
                }

                CustomLogAction = customLogAction;

                // Must run before CreateLogFile, because the process name read here becomes the
                // log file name.
                GetCurrentProcessData();
                CreateDispatcher();
                // Expands environment variables in the folder, so the default "%ProgramData%\..."
                // resolves to a real path before the file is set up.
                CreateLogFile<TLog>(
                    Environment.ExpandEnvironmentVariables(configuration.LogFolder),
                    configuration.MaximumLogFileSizeInBytes,
                    configuration.MaximumNumberOfLogFiles);

                // Set last, so instances cannot be constructed and Log cannot post until every
                // part of the state exists.
                Initialized = true;
            }
        }

        /// <summary>
        /// Does nothing if the logger is not initialized. WaitForIdle runs before Dispose so that
        /// lines already queued are still written and not lost.
        /// </summary>
        public static void Terminate()
        {
            lock (Synchronization)
            {
                if (!Initialized)
                {
                    return;
                }

                Dispatcher.WaitForIdle();
                Dispatcher.Dispose();
                Dispatcher = null;

                ProcessName = string.Empty;
                ProcessId = 0;

                // NOTE: log files do not need to be closed, but let's reset anyway.
                LogFile = null;

                Initialized = false;
            }
        }

        /// <summary>
        /// Throws if Initialize has not been called. Only the Name of the given type or member is
        /// kept, for use in each line.
        /// </summary>
        public LogMessage(string originator, MemberInfo classType)
        {
            if (!Initialized)
            {
                throw new InvalidOperationException("You need to call LogMessage.Initialize() first");
            }

            Originator = originator;
            ClassName = classType.Name;
        }

        /// <summary>
        /// Silently drops the message when the logger is not initialized. The line is formatted
        /// before posting, so the timestamp and thread id are the caller's and not the dispatcher
        /// thread's. The custom action runs before the file write inside the same dispatched work
        /// item.
        /// </summary>
        private void Log(string severity, string message)
        {
            if (!Initialized)
            {
                return;
            }

            var logLine = GetLogLine(Originator, ClassName, severity, ProcessId, Thread.CurrentThread.ManagedThreadId, message);

            Dispatcher.Post(() =>
            {
                CustomLogAction?.Invoke(logLine);
                LogFile.Log(logLine);
            });
        }

        /// <summary>
        /// Produces comma-separated fields in this order: local high-resolution timestamp
        /// (yyyy-MM-dd, HH:mm:ss.fffffff), originator, class name, severity, process id, thread id
        /// and message. The timestamp itself contains a comma.
        /// </summary>
        private static string GetLogLine(string originator, string className, string severity, int processId, int threadId, string message)
        {
            return $"{DateTimeZone.HighResolutionDateTime.Now:yyyy-MM-dd, HH:mm:ss.fffffff}, {originator}, {className}, {severity}, {processId}, {threadId}, {message}";
        }

        public void Information(string message)
        {
            Log("Info", message);
        }

        public void Warning(string message)
        {
            Log("Warning", message);
        }

        public void Error(string message)
        {
            Log("Error", message);
        }

        public void Fatal(string message)
        {
            Log("Fatal", message);
        }

        /// <summary>
        /// Disposes the Process object right after copying its name and id, because only those two
        /// values are needed later.
        /// </summary>
        private static void GetCurrentProcessData()
        {
            using (var process = System.Diagnostics.Process.GetCurrentProcess())
            {
                ProcessName = process.ProcessName;
                ProcessId = process.Id;
            }
        }

        private static void CreateDispatcher()
        {
            Dispatcher = new Dispatcher.Dispatcher(LoggerDispatcherId, "Dispatcher for Logging");
        }

        /// <summary>
        /// The null-coalescing to "" keeps a null process name from reaching the file setup.
        /// </summary>
        private static void CreateLogFile<TLog>(string filePath, long maximumLogFileSization, ushort maximumLogFiles) where TLog : ILogFile, new()
        {
            LogFile = new TLog();
            LogFile.SetFileDetails(filePath, ProcessName ?? "", maximumLogFileSization, maximumLogFiles);
        }
    }
}
