/*
 * Writes module log entries off the calling thread: each call starts a task that opens a
 * size-capped circular log file, reports one entry with a fixed originator and category set, then
 * disposes the writer.
 */
using System.Threading.Tasks;

using Rendario.Infra;

namespace Rendario.XTUI.IFastModule
{
    public static class LogWriter
    {
        private const string logName = @"C:\Program Files\RENDARIO\Log\iFastXTUIModule.log";
        private const string originator = "XT UI Module";

        public static void Write(string message, Rendario.Infra.LogWriter.Severity severity)
        {
            // Write returns before the entry is written, and an exception inside the task never
            // reaches the caller.
            Task.Factory.StartNew(() =>
            {
                using (var log = new Rendario.Infra.LogWriter.CircularFileLogWriter(logName, 4 * 1024 * 1024))
                {
                    log.Report(severity, Rendario.Infra.LogWriter.Category.ILogWriter | Rendario.Infra.LogWriter.Category.File | Rendario.Infra.LogWriter.Category.UserInterface, originator, message);
                }

            });
        }
    }
}
