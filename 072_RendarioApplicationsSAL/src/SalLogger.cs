using System;
using System.Configuration;
using System.IO;
using Common.InterfaceMethodLogger;

namespace Rendario.Applications.SAL
{
    /// <summary>
    ///     Class to connect SAL with the InterfaceMethodLogger
    /// </summary>
    public static class SalLogger
    {
        /// <summary>
        /// Optional appSettings key; when present its value, after environment-variable expansion,
        /// replaces the folder of both log paths while the file names stay the same.
        /// </summary>
        private const string APP_CONFIG_DIRECTORY_PARAM = "SalLogDirectory";
        /// <summary>
        /// Optional appSettings key for the method-call log size; a missing or non-numeric value
        /// falls back to the default in GetLogSize.
        /// </summary>
        private const string APP_CONFIG_LOG_SIZE_PARAM = "SalMethodLoggingLogSize";
        /// <summary>
        /// Optional appSettings key for the implementation log size, read the same way as the
        /// method log size.
        /// </summary>
        private const string APP_CONFIG_LOG_IMPL_SIZE_PARAM = "SalImplementationLogSize";

        private static InterfaceMethodLogger logger;
        private static GenericinfraLogger loggerImplementation;

        /// <summary>
        /// Default location; only the file name survives when SalLogDirectory is configured.
        /// </summary>
        private static string filePath = "c:\\Program Files\\RENDARIO\\Log\\SalMethodLogging.log";
        private static string filePathImpl = "c:\\Program Files\\RENDARIO\\Log\\SalImplementation.log";

        /// <summary>
        /// Static Constructor.
        /// </summary>
        static SalLogger()
        {
            // Must run before the loggers are built, because they take the paths when constructed
            // and a later change would not move them.
            CustomizeLoggingDirectory();
            // Method-call logger used by Wrap, GetTarget and Create.
            logger = new InterfaceMethodLogger(filePath, "SAL", GetLogSize(APP_CONFIG_LOG_SIZE_PARAM));
            // Free-text logger used by Log, LogError, LogWarning and LogException.
            loggerImplementation = new GenericinfraLogger(filePathImpl, "SAL", GetLogSize(APP_CONFIG_LOG_IMPL_SIZE_PARAM));
        }

        /// <summary>
        ///    Wrap any object instance for logging.
        /// </summary>
        public static TInterface Wrap<TInterface>(object instance)
        {
            // The returned proxy logs calls made through TInterface before passing them to the
            // instance.
            return logger.Wrap<TInterface>(instance);
        }

        /// <summary>
        ///    Returns the object behind a logging wrapper.
        /// </summary>
        public static object GetTarget(object instance)
        {
            // Use this to reach the wrapped object itself, for example to set members that
            // TInterface does not expose.
            return logger.GetTarget(instance);
        }

        /// <summary>
        ///     Creates a new instance of any type that has a constructor with a
        ///     matching paramerter list. 
        /// </summary>
        /// <param name="args">parameters to be supplied to the constructor of the new type</param>
        public static TInterface Create<TObject, TInterface>(params Object[] args)
        {
            return logger.Create<TObject, TInterface>(args);
        }

        /// <summary>
        ///     Log an information string. Message is automatically prepended with thread information.
        /// </summary>
        /// <param name="message">Message to be logged.</param>
        public static void Log(string message)
        {
            loggerImplementation.Log(message);
        }

        /// <summary>
        ///     Log a string flagged as Error. Message is automatically prepended with thread information.
        /// </summary>
        /// <param name="message">Message to be logged.</param>
        public static void LogError(string message)
        {
            loggerImplementation.LogError(message);
        }

        /// <summary>
        ///     Log an exception.
        /// </summary>
        /// <param name="exception">Exception to be logged.</param>
        /// <param name="message">Message to be logged.</param>
        public static void LogException(Exception exception, string message = "")
        {
            loggerImplementation.LogException(exception, message);
        }

        /// <summary>
        ///     Log a string flagged as Warning. Message is automatically prepended with thread information.
        /// </summary>
        /// <param name="message">Message to be logged.</param>
        public static void LogWarning(string message)
        {
            loggerImplementation.LogWarning(message);
        }

        private static void CustomizeLoggingDirectory()
        {
            // A key with an empty value still passes this check; Path.Combine then leaves just the
            // bare file name, so the file goes to the working directory.
            if (ConfigurationManager.AppSettings[APP_CONFIG_DIRECTORY_PARAM] != null)
            {
                string configuredDirectory = Environment.ExpandEnvironmentVariables(ConfigurationManager.AppSettings[APP_CONFIG_DIRECTORY_PARAM]);
                filePath = Path.Combine(configuredDirectory, Path.GetFileName(filePath));
                filePathImpl = Path.Combine(configuredDirectory, Path.GetFileName(filePathImpl));
            }
        }

        /// <summary>
        /// Returns the configured size, or 4048576 when the key is missing, negative, non-numeric
        /// or larger than uint.MaxValue.
        /// </summary>
        private static uint GetLogSize(string parameterName)
        {
            string configuredValue = ConfigurationManager.AppSettings[parameterName];
            if (configuredValue != null && uint.TryParse(configuredValue, out uint configuredSize))
            {
                return configuredSize;
            }

            return 4048576;
        }
    }
}
