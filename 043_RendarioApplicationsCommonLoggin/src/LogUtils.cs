/*
 * Finds the application's normal and dev log folders and removes log files that do not match the
 * configured format or that exceed the text rotation count. DeleteObsoleteLogFiles resolves both
 * folders through GetLogFolder, which substitutes a Log folder under the common application data
 * directory when the provider gives no path. For each distinct folder it first removes files of
 * the format not in use, then trims old text logs, and both steps hand their candidates to
 * DeleteFiles. Failures are swallowed throughout, so the result lists only files actually deleted.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace Rendario.Applications.Common.Logging
{
    #region Log Utils Class

    /// <summary>
    /// Utilities for operations related to Log settings.
    /// </summary>
    public static class LogUtils
    {
        /// <summary>
        /// Matched case-insensitively against the current process name; a match sends the fallback
        /// folder to TestResultsDirectoryName instead of the provider's directory name.
        /// </summary>
        public const string TestProcessName = "nunit";
        public const string TestResultsDirectoryName = "NunitTAC";

        /// <summary>
        /// Gets the log folder path of Dev log for the calling Aplication using it's appinfo.
        /// </summary>
        /// <param name="applicationInfoProvider">The appInfo.</param>
        /// <returns></returns>
        public static string GetDevLogFolder(this IApplicationInfoProvider applicationInfoProvider)
        {
            return applicationInfoProvider.GetLogFolder(applicationInfoProvider.GetApplicationDevLogFolderPath());
        }

        /// <summary>
        /// Gets the log folder path for the calling Aplication using it's appinfo.
        /// </summary>
        /// <param name="applicationInfoProvider">The appInfo.</param>
        /// <returns></returns>
        public static string GetLogFolder(this IApplicationInfoProvider applicationInfoProvider)
        {
            return applicationInfoProvider.GetLogFolder(applicationInfoProvider.GetApplicationLogFolderPath());
        }

        /// <summary>
        /// Deletes the obsolete log files based on the log configured.
        /// </summary>
        /// <param name="logSettings"></param>
        /// <param name="applicationInfoProvider"></param>
        /// <returns>Collection of deleted log file paths</returns>
        public static ICollection<string> DeleteObsoleteLogFiles(LogSettings logSettings, IApplicationInfoProvider applicationInfoProvider)
        {
            string[] logFolders = { applicationInfoProvider.GetDevLogFolder(), applicationInfoProvider.GetLogFolder() };
            var deletedLogFiles = new List<string>();
            // Distinct keeps a folder from being processed twice when the dev and normal folders
            // resolve to the same path.
            foreach (string logFolder in logFolders.Distinct())
            {
                deletedLogFiles.AddRange(RemoveObsoleteLogFiles(logSettings, logFolder));
                deletedLogFiles.AddRange(RemoveOldLogFiles(logFolder, logSettings));
            }

            return deletedLogFiles;
        }

        private static string GetLogFolder(this IApplicationInfoProvider applicationInfoProvider, string defaultLogFolder)
        {
            // A null or empty path from the provider falls back to the common application data
            // directory, then the application directory, then Log.
            if (string.IsNullOrEmpty(defaultLogFolder))
            {
                defaultLogFolder = Path.Combine(GetCurrentApplicationProgramDataDirectory(applicationInfoProvider), "Log");
            }

            return defaultLogFolder;
        }

        private static string GetCurrentApplicationProgramDataDirectory(IApplicationInfoProvider applicationInfoProvider)
        {
            string processName = Process.GetCurrentProcess().ProcessName;
            string currentApplicationDirectoryName = processName.ToLower().Contains(TestProcessName) ? 
                TestResultsDirectoryName : applicationInfoProvider.GetCurrentApplicationDirectoryName();
            
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), currentApplicationDirectoryName);
        }

        private static ICollection<string> RemoveObsoleteLogFiles(LogSettings logSettings, string logFolder)
        {
            var logFilesToDelete = new List<string>();
            try
            {
                // In binary mode every .txtlog file is obsolete; in text mode the binary .log and
                // Dev.log files are. A missing or unreadable folder makes GetFiles throw, and the
                // catch returns an empty collection instead.
                if (logSettings.UseBinaryLogging)
                {
                    logFilesToDelete.AddRange(Directory.GetFiles(logFolder,$"*{LogSettings.TextLogFileExtension}"));
                }
                else
                {
                    logFilesToDelete.AddRange(Directory.GetFiles(logFolder, $"*{LogSettings.BinLogFileExtension}"));
                    logFilesToDelete.AddRange(Directory.GetFiles(logFolder, $"*{LogSettings.DevBinLogFileExtension}"));
                }
            }
            catch
            {
                return new string[0];
            }

            return DeleteFiles(logFilesToDelete);
        }

        private static ICollection<string> RemoveOldLogFiles(string logFolder, LogSettings logSettings)
        {
            if (logSettings.UseBinaryLogging)
            {
                return new string[0];
            }

            try
            {
                var directoryInfo = new DirectoryInfo(logFolder);
                // Text mode only: files are ordered newest first by last write time and the first
                // TextLogRotationCount + 1 are kept. With the default 10 and 14 .txtlog files, 11
                // remain and the 3 oldest are deleted.
                IEnumerable<string> oldLogFiles = (directoryInfo.GetFiles($"*{LogSettings.TextLogFileExtension}")
                                                                .OrderByDescending(x => x.LastWriteTimeUtc)
                                                                .Skip(logSettings.TextLogRotationCount + 1)
                                                                .ToList())
                                                         .Select(x => x.FullName);
                return DeleteFiles(oldLogFiles);
            }
            catch
            {
                return new string[0];
            }
        }

        /// <summary>
        /// Each file is deleted on its own; one that throws is skipped and left out of the returned
        /// list, so callers see only successful deletions.
        /// </summary>
        private static ICollection<string> DeleteFiles(IEnumerable<string> filesToDelete)
        {
            var deletedFiles = new List<string>();

            foreach (var file in filesToDelete)
            {
                try
                {
                    File.Delete(file);
                    deletedFiles.Add(file);
                }
                catch
                {
                    // ignored
                }
            }

            return deletedFiles;
        }
    }

    #endregion
}
