// Stand-in for GenericinfraLogger of the Common.InterfaceMethodLogger library, which no part holds:
// writes info, warning, error and exception lines of one component to a log file that rolls over at the size given.
using System;
using System.IO;
using Rendario.Infra.LogWriter;

namespace Common.InterfaceMethodLogger
{
    public class GenericinfraLogger
    {
        private readonly CircularFileLogWriter writer;
        private readonly string component;

        public GenericinfraLogger(string filePath, string component, uint maxSize)
        {
            string directory = Path.GetDirectoryName(Path.GetFullPath(filePath));
            Directory.CreateDirectory(directory);
            writer = new CircularFileLogWriter(filePath, maxSize);
            this.component = component;
        }

        public void Log(string message)
        {
            writer.Report(Severity.Information, Category.App, component, message);
        }

        public void LogWarning(string message)
        {
            writer.Report(Severity.Warning, Category.App, component, message);
        }

        public void LogError(string message)
        {
            writer.Report(Severity.Error, Category.App, component, message);
        }

        public void LogException(Exception exception, string message)
        {
            writer.Report(Severity.Error, Category.App, component, message + Environment.NewLine + exception);
        }
    }
}
