/*
 * Static front end over two loggers: one wraps objects so calls through an interface are logged,
 * the other records free-text messages, warnings, errors and exceptions. The static constructor
 * first moves both default file paths into an optionally configured directory, then builds both
 * loggers with sizes read from app settings, so the directory must be settled before either logger
 * exists. Any failure while building them is rethrown as InvalidOperationException with the OS
 * major version in the message and the original as inner exception; as a type-initializer failure,
 * later uses of the class then throw TypeInitializationException.
 */
using System;
using System.Configuration;
using System.IO;
namespace Rendario.Applications.SAL
{
    public static class SalLogger
    {
        private const string APP_CONFIG_DIRECTORY_PARAM = "SalLogDirectory";
        private const string APP_CONFIG_LOG_SIZE_PARAM = "SalMethodLoggingLogSize";
        private const string APP_CONFIG_LOG_IMPL_SIZE_PARAM = "SalImplementationLogSize";
        /// <summary>
        /// Fallback size handed to both loggers when the matching app setting is absent or does not
        /// parse as an unsigned integer.
        /// </summary>
        private const uint DefaultLogSize = 4048576;
        private static global::Common.InterfaceMethodLogger.InterfaceMethodLogger logger;
        private static global::Common.InterfaceMethodLogger.GenericinfraLogger loggerImplementation;
        /// <summary>
        /// Default locations; when a directory setting exists only the file name part of these is
        /// kept.
        /// </summary>
        private static string filePath = "c:\\Logs\\SalMethodLogging.log";
        private static string filePathImpl = "c:\\Logs\\SalImplementation.log";

        static SalLogger()
        {
            CustomizeLoggingDirectory();
            try
            {
                logger = new global::Common.InterfaceMethodLogger.InterfaceMethodLogger(filePath, "SAL", GetLogSize(APP_CONFIG_LOG_SIZE_PARAM));
                loggerImplementation = new global::Common.InterfaceMethodLogger.GenericinfraLogger(filePathImpl, "SAL", GetLogSize(APP_CONFIG_LOG_IMPL_SIZE_PARAM));
            }
            catch (Exception ex)
            {
                // Wrapping keeps the original exception as InnerException, so the real cause stays
                // visible.
                throw new InvalidOperationException(string.Format("Major version is {0}", System.Environment.OSVersion.Version.Major), ex);
            }
        }

        public static TInterface Wrap<TInterface>(object instance)
        {
            // Delegates to the method logger built in the static constructor, so the first call to
            // any member here triggers that construction.
            return logger.Wrap<TInterface>(instance);
        }

        public static object GetTarget(object instance)
        {
            return logger.GetTarget(instance);
        }

        public static TInterface Create<TObject, TInterface>(params object[] args)
        {
            return logger.Create<TObject, TInterface>(args);
        }

        public static void Log(string message)
        {
            loggerImplementation.Log(message);
        }

        public static void LogError(string message)
        {
            loggerImplementation.LogError(message);
        }

        public static void LogException(Exception exception, string message = "")
        {
            loggerImplementation.LogException(exception, message);
        }

        public static void LogWarning(string message)
        {
            loggerImplementation.LogWarning(message);
        }

        private static void CustomizeLoggingDirectory()
        {
            if (null != ConfigurationManager.AppSettings[APP_CONFIG_DIRECTORY_PARAM])
            {
                // Environment references such as %VAR% in the setting are expanded before use.
                string directory = System.Environment.ExpandEnvironmentVariables(ConfigurationManager.AppSettings[APP_CONFIG_DIRECTORY_PARAM]);
                // Example: with the setting "D:\Logs", filePath becomes
                // "D:\Logs\SalMethodLogging.log".
                filePath = Path.Combine(directory, Path.GetFileName(filePath));
                filePathImpl = Path.Combine(directory, Path.GetFileName(filePathImpl));
            }
        }

        private static uint GetLogSize(string parameterName)
        {
            string setting = ConfigurationManager.AppSettings[parameterName];
            uint size;
            // A value such as "-1" or "abc" fails TryParse and falls back to DefaultLogSize
            // instead of throwing.
            if (null != setting && uint.TryParse(setting, out size))
            {
                return size;
            }
            return DefaultLogSize;
        }
    }
}
