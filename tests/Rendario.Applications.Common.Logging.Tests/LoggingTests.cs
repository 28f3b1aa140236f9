/*
 * Captures what LogMessage writes to the process-wide Trace listeners and checks its line layout
 * and its throttling. It then checks that LogUtils deletes obsolete log files in a temporary
 * folder and that LogSettings falls back to its defaults. Capture adds a RecordingListener only
 * around the given action and keeps just the lines containing this class's name, which each logged
 * line carries.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Rendario.Applications.Common.Logging;
using Xunit;

namespace Rendario.Applications.Common.Logging.Tests
{
    public class LoggingTests
    {
        private sealed class RecordingListener : TraceListener
        {
            public List<string> Lines { get; } = new List<string>();
            public override void Write(string message) { }
            /// <summary>
            /// Only WriteLine is recorded; the lock guards the list because listeners can be called
            /// from several threads.
            /// </summary>
            public override void WriteLine(string message) { lock (Lines) Lines.Add(message); }
        }

        private sealed class FolderProvider : IApplicationInfoProvider
        {
            private readonly string folder;
            public FolderProvider(string folder) { this.folder = folder; }
            public string GetCurrentApplicationProcessName() => "app";
            public string GetCurrentApplicationDirectoryName() => "app";
            /// <summary>
            /// Both log folders point to the same temporary folder, and the process name "app"
            /// matches the file names the cleanup test writes.
            /// </summary>
            public string GetApplicationLogFolderPath() => folder;
            public string GetApplicationDevLogFolderPath() => folder;
        }

        private static List<string> Capture(Action log)
        {
            var listener = new RecordingListener();
            Trace.Listeners.Add(listener);
            try { log(); }
            finally { Trace.Listeners.Remove(listener); }
            // Filtering on the class name drops lines that other code traces while the listener is
            // attached.
            return listener.Lines.Where(line => line.Contains("LoggingTests")).ToList();
        }

        [Fact]
        public void ALogMessageReachesTheTraceSinkWithItsChannelAndClass()
        {
            ILogMessage log = new LogMessage("Tests", typeof(LoggingTests));

            List<string> lines = Capture(() =>
            {
                log.Developer1.Warning("Run", "stage at {0} of {1}", 2, 3);
                log.Notification.Error("braces {kept} without arguments");
            });

            Assert.Equal(2, lines.Count);
            // The layout is level | channel | "Tests" | class name | method | text, with {0} and
            // {1} filled from the arguments.
            Assert.EndsWith("Warning | Developer1 | Tests | LoggingTests | Run | stage at 2 of 3", lines[0]);
            // Without a method the method field is empty, and without arguments the braces are
            // kept as written.
            Assert.EndsWith("Error | Notification | Tests | LoggingTests |  | braces {kept} without arguments", lines[1]);
        }

        [Fact]
        public void AThrottledLogDropsARepeatedEntry()
        {
            ILogMessage log = new LogMessage("Tests", typeof(LoggingTests));

            List<string> lines = Capture(() =>
            {
                log.Throttled.Developer2.Information("poll failed");
                log.Throttled.Developer2.Information("poll failed");
                log.Throttled.Developer2.Information("poll recovered");
                log.Developer2.Information("poll failed");
            });

            // Only the second identical throttled entry is dropped; a new text and the unthrottled
            // repeat both get through.
            Assert.Equal(3, lines.Count);
        }

        [Fact]
        public void CleanupKeepsTheNewestTextLogsAndDropsTheOtherFormat()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                for (int i = 0; i < 4; i++)
                {
                    string file = Path.Combine(folder, $"app{i}{LogSettings.TextLogFileExtension}");
                    File.WriteAllText(file, "x");
                    // Write times one minute apart make app3 the newest file and app0 the oldest.
                    File.SetLastWriteTimeUtc(file, DateTime.UtcNow.AddMinutes(i));
                }
                File.WriteAllText(Path.Combine(folder, "app" + LogSettings.BinLogFileExtension), "x");

                var settings = new LogSettings { UseBinaryLogging = false, TextLogRotationCount = 1 };
                ICollection<string> deleted = LogUtils.DeleteObsoleteLogFiles(settings, new FolderProvider(folder));

                // With UseBinaryLogging off the binary-format file is deleted, and with
                // TextLogRotationCount 1 the two newest text logs are expected to stay.
                Assert.Equal(new[] { "app.log", "app0.txtlog", "app1.txtlog" }, deleted.Select(Path.GetFileName).OrderBy(x => x));
                Assert.Equal(new[] { "app2.txtlog", "app3.txtlog" }, Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(x => x));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void SettingsFallBackToTheirDefaultsWithoutConfiguration()
        {
            LogSettings settings = LogSettings.GetConfigured();

            Assert.False(settings.UseBinaryLogging);
            Assert.Equal(LogSettings.DefaultTextLogRotation, settings.TextLogRotationCount);
            Assert.Equal(LogSettings.DefaultBinDevLogFileSize, settings.DevBinLogFileSize);
        }
    }
}
