/*
 * Settings for file logging: the folder, the size limit for one file and how many files to keep.
 * Each value has a default when it is not set.
 */
using Core.Shared.Utilities.FileAndDisk;

namespace Core.Shared.Utilities.Logging
{
    public sealed class LoggingConfiguration
    {
        /// <summary>
        /// Contains an environment variable that stays unexpanded here. LogMessage.Initialize
        /// expands it.
        /// </summary>
        private const string DefaultLogFolder = @"%ProgramData%\Example Vendor\CameraOffloadService";
        private const ushort DefaultMaximumNumberOfLogFiles = 4;

        public string LogFolder { get; set; } = DefaultLogFolder;

        public long MaximumLogFileSizeInBytes { get; set; } = DefaultMaximumLogFileSizeInBytes;

        public ushort MaximumNumberOfLogFiles { get; set; } = DefaultMaximumNumberOfLogFiles;

        /// <summary>
        /// Computed once from 10 megabytes through FileUtils. Being static, it is ready before any
        /// instance initializer reads it.
        /// </summary>
        private static long DefaultMaximumLogFileSizeInBytes { get; } = FileUtils.MegabytesToBytes(10);
    }
}
