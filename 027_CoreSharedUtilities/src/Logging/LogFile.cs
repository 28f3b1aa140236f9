using System;
using System.IO;
using System.Linq;
using Core.Shared.Utilities.FileAndDisk;
using Core.Shared.Utilities.Interfaces.Logging;
using Core.Shared.Utilities.Extensions;

namespace Core.Shared.Utilities.Logging
{
    /// <summary>
    /// Generic text file logging. Will roll to a new log file when the specified file size is exceeded.
    /// </summary>
    public sealed class LogFile : ILogFile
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

        #endregion

        /// <summary>The timestamp format for the logging lines.</summary>
        public static string OutputTimeStampFormat => "yyyyMMdd_HHmmssfffffff";

        /// <summary>
        /// Expands environment variables in folder. Returns an empty array when the folder is
        /// missing. The pattern matches every .txt file there, not only the files of one base name.
        /// </summary>
        public static string[] GetLogFiles(string folder)
        {
            folder = Environment.ExpandEnvironmentVariables(folder);
            return !Directory.Exists(folder) ? Array.Empty<string>() : Directory.GetFiles(folder, "*.txt");
        }

        /// <summary>Sets the file details of the log file.</summary>
        /// <param name="filePath">The folder where to store the log files.</param>
        /// <param name="fileNameWithoutExtension">Name of the file (without extension).</param>
        /// <param name="maximumFileSize">Maximum size of a log file.</param>
        /// <param name="maximumNumberOfFiles">Maximum number of log files.</param>
        public void SetFileDetails(string filePath, string fileNameWithoutExtension, long maximumFileSize, ushort maximumNumberOfFiles)
        {
            FilePath = filePath;
            FileNameWithoutExtension = fileNameWithoutExtension;
            MaximumFileSize = maximumFileSize;
            MaximumNumberOfFiles = maximumNumberOfFiles;

            // Fails with InvalidOperationException when the folder cannot be created, before any
            // file is listed.
            if (FileUtils.MakeSureDirectoryExists(FilePath).IsFailure)
            {
                throw new InvalidOperationException("Can not create " + FilePath);
            }

            // Reusing appends to the newest file that is still under the size limit. IncludeHeader
            // stays false then, so no second header is written.
            if (LastTraceFileCanBeReused())
            {
                // Delete files when user decreased maximum number of log files
                // May also delete the file we are about to use (but that's okay)
                DeleteOldLogFiles(MaximumNumberOfFiles);
            }
            else
            {
                // The new name is set before deleting, and the limit is reduced by one, to leave
                // room for the new file that is not on disk yet.
                SetNewFullFileName();

                // Delete files when user decreased maximum number of log files
                DeleteOldLogFiles(MaximumNumberOfFiles - 1);
            }
        }

        /// <summary>
        /// Is called when a new line of logging should be appended in the file.
        /// </summary>
        public void Log(string message)
        {
            // The lock makes rolling and appending atomic for this instance only.
            lock (Synchronization)
            {
                // The size check runs before the write, so a file can exceed the limit by one line
                // plus the header.
                MoveToNextFileWhenTooBig();

                if (IncludeHeader)
                {
                    File.AppendAllText(FullFileName, Constants.LogHeader + Environment.NewLine);
                    IncludeHeader = false;
                }

                File.AppendAllText(FullFileName, message + Environment.NewLine);
            }
        }

        private object Synchronization { get; } = new object();

        private bool IncludeHeader { get; set; }

        private bool LastTraceFileCanBeReused()
        {
            // Sorting names in descending order picks the newest file, because the timestamp
            // suffix is fixed-width and runs from year down to 100 ns.
            var lastFile = Directory.GetFiles(Path.GetFullPath(FilePath), FileNameWithoutExtension + "_*.txt")
                .OrderByDescending(x => x)
                .FirstOrDefault();
            if (string.IsNullOrEmpty(lastFile))
            {
                return false;
            }

            var fileInfo = new FileInfo(lastFile);
            if (fileInfo.Length >= MaximumFileSize)
            {
                return false;
            }

            FullFileName = lastFile;

            return true;
        }

        private void SetNewFullFileName()
        {
            // Name is base + "_" + timestamp in OutputTimeStampFormat + ".txt". Deleting first
            // makes a leftover file with the same name start empty. The header is written on the
            // first Log.
            FullFileName = Path.GetFullPath(Path.Combine(FilePath, FileNameWithoutExtension + "_" + DateTimeZone.HighResolutionDateTime.Now.ToString(OutputTimeStampFormat) + ".txt"));

            File.Delete(FullFileName);
            IncludeHeader = true;
        }

        private void MoveToNextFileWhenTooBig()
        {
            if(!File.Exists(FullFileName))
            {
                return;
            }
            var fileInfo = new FileInfo(FullFileName);
            // A file exactly at MaximumFileSize is still appended to.
            if(fileInfo.Length <= MaximumFileSize)
            {
                return;
            }

            // go to a new file
            SetNewFullFileName();

            // Delete extra log file
            DeleteOldLogFiles(MaximumNumberOfFiles - 1);
        }

        /// <summary>
        /// Deletes the oldest files by creation time first. Errors while listing or deleting are
        /// swallowed, so logging continues.
        /// </summary>
        private void DeleteOldLogFiles(int maximumNumberOfFiles)
        {
            try
            {
                var files = Directory.GetFiles(FilePath, FileNameWithoutExtension + "_*.txt");
                if(files.Length <= maximumNumberOfFiles)
                {
                    return;
                }
                var filesToDelete = files.OrderBy(x => new FileInfo(x).CreationTime).Take(files.Length - MaximumNumberOfFiles + 1);
                foreach(var fileToDelete in filesToDelete)
                {
                    File.Delete(fileToDelete);
                }
            }
            catch
            {
                // Intentional: may fail
            }
        }
    }
}
