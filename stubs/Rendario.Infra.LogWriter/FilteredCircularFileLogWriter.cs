// Stand-in for Rendario.Infra.LogWriter.FilteredCircularFileLogWriter of the logging library that
// no part holds. Its settings key may hold "FileName", "MaxSize" (bytes) and "Severity" (the least
// severe level written); the file is started anew, the old one kept as ".old", once it reaches MaxSize.
using System;
using System.IO;
using Microsoft.Win32;

namespace Rendario.Infra.LogWriter
{
    public class FilteredCircularFileLogWriter
    {
        private readonly object locker = new object();
        private readonly string fileName;
        private readonly long maxSize;
        private readonly Severity filter;

        public FilteredCircularFileLogWriter(string settingsKey)
        {
            string name = settingsKey.TrimEnd('\\');
            name = name.Substring(0, name.LastIndexOf('\\'));
            fileName = Registry.GetValue(settingsKey, "FileName", null) as string
                ?? Path.Combine(Path.GetTempPath(), name.Substring(name.LastIndexOf('\\') + 1) + ".log");
            maxSize = Convert.ToInt64(Registry.GetValue(settingsKey, "MaxSize", null) ?? 4 * 1024 * 1024);
            filter = (Severity)Enum.Parse(typeof(Severity), Registry.GetValue(settingsKey, "Severity", null) as string ?? "Information", true);
        }

        public void Report(Severity severity, Category category, string originator, string message)
        {
            if (severity > filter)
                return;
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
    }
}
