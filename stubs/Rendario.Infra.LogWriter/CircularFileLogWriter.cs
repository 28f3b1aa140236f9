// Stand-in for Rendario.Infra.LogWriter.CircularFileLogWriter of the logging library that no part
// holds: writes to one file, started anew, the old one kept as ".old", once it reaches the size given.
using System;
using System.IO;

namespace Rendario.Infra.LogWriter
{
    public class CircularFileLogWriter : IDisposable
    {
        private static readonly object locker = new object();
        private readonly string fileName;
        private readonly long maxSize;

        public CircularFileLogWriter(string fileName, long maxSize)
        {
            this.fileName = fileName;
            this.maxSize = maxSize;
        }

        public void Report(Severity severity, Category category, string originator, string message)
        {
            lock (locker)
            {
                if (File.Exists(fileName) && new FileInfo(fileName).Length >= maxSize)
                {
                    File.Delete(fileName + ".old");
                    File.Move(fileName, fileName + ".old");
                }
                File.AppendAllText(fileName, string.Format("{0:yyyy-MM-dd HH:mm:ss.fff}\t{1}\t{2}\t{3}\t{4}{5}",
                    DateTime.Now, severity, category, originator, message, Environment.NewLine));
            }
        }

        public void Dispose()
        {
        }
    }
}
