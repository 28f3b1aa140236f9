using System.IO;
using Core.Shared.Utilities.Interfaces.Logging;

namespace Core.Shared.Utilities.Logging
{
    /// <summary>
    /// A dummy empty implementation of the <see cref="ILogFile"/> interface.
    /// Could be used for testing purposes. 
    /// </summary>
    public sealed class DummyLogFile : ILogFile
    {
        #region ILogFile

        /// <summary>Gets the file path of the log file.</summary>
        public string FilePath { get; private set; }

        /// <summary>Gets the file name (without extension) of the log file.</summary>
        public string FileNameWithoutExtension { get; private set; }

        /// <summary>Indicates the name of the current file (which may be different from the filename since log rolling may be enabled.</summary>
        public string FullFileName { get; private set; }

        /// <summary>Gets the maximum size of the (text) file.</summary>
        public long MaximumFileSize { get; private set; }

        /// <summary>Maximum number of log files, set to 0 to log data in one file.</summary>
        public ushort MaximumNumberOfFiles { get; private set; }

        /// <summary>Sets the file details of the log file.</summary>
        /// <param name="filePath">The folder where to store the log files.</param>
        /// <param name="fileNameWithoutExtension">Name of the file (without extension).</param>
        /// <param name="maximumFileSize">Maximum size of a log file.</param>
        /// <param name="maximumNumberOfFiles">Maximum number of log files.</param>
        public void SetFileDetails(string filePath, string fileNameWithoutExtension, long maximumFileSize, ushort maximumNumberOfFiles)
        {
            // Stores the values without checks. A zero size or file count is accepted as given.
            FilePath = filePath;
            FileNameWithoutExtension = fileNameWithoutExtension;
            MaximumFileSize = maximumFileSize;
            MaximumNumberOfFiles = maximumNumberOfFiles;
            // Only computes the name, without the timestamp suffix LogFile adds. This class
            // creates no directory or file, and Log discards every message.
            FullFileName = Path.Combine(filePath, fileNameWithoutExtension + ".txt");
        }

        /// <summary>Is called when a new line of logging should be appended in the file.</summary>
        public void Log(string message)
        {
        }

        #endregion
    }
}
