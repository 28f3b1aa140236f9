using System;
using System.IO;
using System.Configuration;

using Common.InterfaceMethodLogger;
using System.Runtime.CompilerServices;

namespace Rendario.Applications.SAL
{
    /// <summary>
    /// Static facade over two rolling loggers: interface-call logging through wrapped proxies, and
    /// free-form implementation messages. The first use of any member runs the static constructor,
    /// which reads app settings once; later config changes are not picked up.
    /// </summary>
    public static class SalLogger
    {
        /// <summary>
        /// The name of the application setting in the application configuration file
        /// used to specify the directory of the log file.
        /// </summary>
        private const string APP_CONFIG_DIRECTORY_PARAM = "SalLogDirectory";

        /// <summary>
        /// The name of the application setting in the application configuration file used
        /// to specify the maximum size of the log file before rolling the log file.
        /// </summary>
        private const string APP_CONFIG_LOG_SIZE_PARAM = "SalMethodLoggingLogSize";

        /// <summary>
        /// The name of the application setting in the application configuration file used
        /// to specify the maximum size of the log implementation log file before rolling the log file.
        /// </summary>
        private const string APP_CONFIG_LOG_IMPL_SIZE_PARAM = "SalImplementationLogSize";
        
        private static InterfaceMethodLogger logger;
        private static GenericinfraLogger loggerImplementation;
        /// <summary>
        /// Default paths used when the directory setting is absent; only the file names survive
        /// when the directory is overridden.
        /// </summary>
        private static string filePath = "c:\\Program Files\\RENDARIO\\Log\\SalMethodLogging.log";
        private static string filePathImpl = "c:\\Program Files\\RENDARIO\\Log\\SalImplementation.log";

        static SalLogger()
        {
            // Must run before the loggers are constructed, because the loggers capture filePath
            // and filePathImpl at construction time.
            CustomizeLoggingDirectory();
            logger = new InterfaceMethodLogger(filePath, "SAL", GetLogSize(APP_CONFIG_LOG_SIZE_PARAM));
            loggerImplementation = new GenericinfraLogger(filePathImpl, "SAL", GetLogSize(APP_CONFIG_LOG_IMPL_SIZE_PARAM));
        }

        public static TInterface Wrap<TInterface>(object instance)
        {
            return logger.Wrap<TInterface>(instance);
        }

        /// <summary>
        /// Wraps the instance for the interface it is held by.
        /// </summary>
        public static TInterface Wrap<TInterface>(TInterface instance)
        {
            return logger.Wrap<TInterface>(instance);
        }

        public static object GetTarget(object instance)
        {
            return logger.GetTarget(instance);
        }

        /// <summary>
        /// Creates an object with the argument list that is passed
        /// in. The passed in object must have a constructor that takes
        /// the exact type and number of objects.
        /// The resulting object is then wrapped and the instanceis returned.
        /// </summary>
        /// <typeparam name="TObject"></typeparam>
        /// <typeparam name="TInterface"></typeparam>
        /// <param name="args"></param>
        /// <returns></returns>
        public static TInterface Create<TObject, TInterface>(params object[] args)
        {
            return logger.Create<TObject, TInterface>(args);
        }

        /// <summary>
        /// Logs an info message.
        /// </summary>
        /// <param name="message"></param>
        public static void Log(string message)
        {
            loggerImplementation.Log(message);
        }

        /// <summary>
        /// Logs an error message.
        /// </summary>
        /// <param name="message"></param>
        public static void LogError(string message)
        {
            loggerImplementation.LogError(message);
        }

        public static void LogException(Exception exception, string message = "")
        {
            loggerImplementation.LogException(exception, message);
        }

        /// <summary>
        /// Logs an warning message.
        /// </summary>
        /// <param name="message"></param>
        public static void LogWarning(string message)
        {
            loggerImplementation.LogWarning(message);
        }

        /// <summary>
        /// Customizes the log directory with the value provided in the application config file.
        /// If the application setting parameter is missing, the method will not take any action.
        /// </summary>
        private static void CustomizeLoggingDirectory()
        {
            // A missing setting keeps the default paths; an empty value is not treated as missing
            // and is passed on to Path.Combine.
            if (ConfigurationManager.AppSettings[APP_CONFIG_DIRECTORY_PARAM] == null)
            {
                return;
            }

            // Environment variables such as %ProgramData% are expanded, so the setting may hold a
            // portable path.
            string logDirectory = Environment.ExpandEnvironmentVariables(ConfigurationManager.AppSettings[APP_CONFIG_DIRECTORY_PARAM]);
            // Keeps the default file name and swaps only the folder, e.g. "D:\Logs" gives
            // "D:\Logs\SalMethodLogging.log".
            filePath = Path.Combine(logDirectory, Path.GetFileName(filePath));
            filePathImpl = Path.Combine(logDirectory, Path.GetFileName(filePathImpl));
        }

        /// <summary>
        /// Reads the log file size from the application configuration file.
        /// If the application setting parameter is missing, the method will return the default log size of 4048576 bytes.
        /// </summary>
        /// <param name="parameterName">The parameter name in the application configuration file.</param>
        /// <returns></returns>
        private static uint GetLogSize(string parameterName)
        {
            string parameterValue = ConfigurationManager.AppSettings[parameterName];
            uint logSize;

            // Negative, non-numeric or out-of-range values fail uint.TryParse and fall back to the
            // default instead of throwing.
            if (parameterValue != null && uint.TryParse(parameterValue, out logSize))
            {
                return logSize;
            }

            // 4048576 bytes, used for either log when its own size setting is missing or
            // unparsable.
            const uint defaultLogSize = 4048576;
            return defaultLogSize;
        }
    }
}
