/*
 * Holds the logging options (binary or text output, size limits for the binary, dev binary and
 * text logs, and the text rotation count) and builds an instance from the application's
 * appSettings. GetConfigured reads each key through GetAppSetting, which falls back to the
 * matching default constant when a key is absent or cannot be converted to the property's type.
 */
using System;
using System.Configuration;

namespace Rendario.Applications.Common.Logging
{
    #region Log Setting Class

    /// <summary>
    /// This class acts as a data store for logging settings configurations.
    /// </summary>
    public sealed class LogSettings
    {
        #region Static Constants

        public const string BinLogFileExtension = ".log";
        public const string DevBinLogFileExtension = "Dev.log";
        public const string TextLogFileExtension = ".txtlog";
        /// <summary>
        /// 10 * 1024 * 1024 gives 10,485,760 bytes; the dev binary and text defaults below are 100
        /// and 50 times 1,048,576 bytes.
        /// </summary>
        public const uint DefaultBinLogFileSize = 10 * 1024 * 1024;
        public const uint DefaultBinDevLogFileSize = 100 * 1024 * 1024;
        public const uint DefaultTextLogFileSize = 50 * 1024 * 1024;
        public const int DefaultTextLogRotation = 10;
        public const string UseBinaryLoggingKey = "UseBinaryLogging";
        public const string LogFileSizeKey = "LogFileSize";
        public const string DevLogFileSizeKey = "DevLogFileSize";
        public const string RotationCountKey = "RotationCount";

        #endregion

        /// <summary>
        /// Defaults to false, so text logging applies unless a setting turns binary logging on.
        /// </summary>
        public bool UseBinaryLogging { get; set; }

        public uint BinLogFileSize { get; set; } = DefaultBinLogFileSize;

        public uint DevBinLogFileSize { get; set; } = DefaultBinDevLogFileSize;

        public uint TextLogFileSize { get; set; } = DefaultTextLogFileSize;

        public int TextLogRotationCount { get; set; } = DefaultTextLogRotation;

        /// <summary>
        /// Gets the configured logs settings from the Configuration file.
        /// </summary>
        /// <returns></returns>
        public static LogSettings GetConfigured()
        {
            // Values read here replace the initializer defaults, and each read falls back to the
            // constant passed alongside its key.
            return new LogSettings
            {
                UseBinaryLogging = GetAppSetting(UseBinaryLoggingKey,false),
                BinLogFileSize = GetAppSetting(LogFileSizeKey, DefaultBinLogFileSize),
                DevBinLogFileSize = GetAppSetting(DevLogFileSizeKey, DefaultBinDevLogFileSize),
                TextLogFileSize = GetAppSetting(LogFileSizeKey, DefaultTextLogFileSize),
                TextLogRotationCount = GetAppSetting(RotationCountKey, DefaultTextLogRotation)
            };
        }

        /// <summary>
        /// Reads the key from appSettings and converts the string to T with Convert.ChangeType. A
        /// missing key returns defaultValue, and so does any exception from reading or converting;
        /// for example "abc" or "-5" for a uint setting fails conversion and yields the default.
        /// </summary>
        private static T GetAppSetting<T>(string key, T defaultValue)
        {
            try
            {
                string setting = ConfigurationManager.AppSettings[key];
                if (setting == null)
                {
                    return defaultValue;
                }

                return (T)Convert.ChangeType(setting, typeof(T));    
            }
            catch
            {
                return defaultValue;
            }
        }
    }

    #endregion
}
