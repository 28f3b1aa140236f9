namespace Rendario.Applications.SAL
{
   using System;
   using System.Configuration;
   using System.IO;

   using Common.InterfaceMethodLogger;

   /// <summary>
   /// Helper class for creating usage log files
   /// </summary>
   public static class SalLogger
   {
      /// <summary>
      /// Name of application configuration setting for custom logging directory
      /// </summary>
      private const string APP_CONFIG_DIRECTORY_PARAM = "SalLogDirectory";

      /// <summary>
      /// Name of application configuration setting for SAL method logging log file size limit in bytes
      /// </summary>
      private const string APP_CONFIG_LOG_SIZE_PARAM = "SalMethodLoggingLogSize";

      /// <summary>
      /// Name of application configuration setting for SAL microscope implementation log file size limit in bytes
      /// </summary>
      private const string APP_CONFIG_LOG_IMPL_SIZE_PARAM = "SalImplementationLogSize";

      /// <summary>
      /// For details look at <see cref="InterfaceMethodLogger"/>
      /// </summary>
      private static InterfaceMethodLogger logger;

      /// <summary>
      /// For details look at <see cref="GenericinfraLogger"/>
      /// </summary>
      private static GenericinfraLogger loggerImplementation;

      /// <summary>
      /// Path of the SAL method logging log file.
      /// </summary>
      private static string filePath = @"c:\Program Files\RENDARIO\Log\SalMethodLogging.log";

      /// <summary>
      /// Path of the SAL implementation log file.
      /// </summary>
      private static string filePathImpl = @"c:\Program Files\RENDARIO\Log\SalImplementation.log";

      /// <summary>
      /// Initializes static members of the <see cref="SalLogger"/> class.
      /// </summary>
      static SalLogger()
      {
         // The directory must be resolved before either logger is built, because both constructors
         // take the final file paths.
         CustomizeLoggingDirectory();
         // A missing or unparsable size setting falls back to the default limit from GetLogSize.
         logger = new InterfaceMethodLogger(filePath, "SAL", GetLogSize(APP_CONFIG_LOG_SIZE_PARAM));
         loggerImplementation = new GenericinfraLogger(filePathImpl, "SAL", GetLogSize(APP_CONFIG_LOG_IMPL_SIZE_PARAM));
      }

      /// <summary>
      /// Use to wrap an interface of a SAL internal class which needs to be logged via <see cref="InterfaceMethodLogger"/>.
      /// Please look at <see cref="InterfaceVisitor.Wrap{TInterface}"/> for details.
      /// </summary>
      /// <typeparam name="TInterface">The target interface</typeparam>
      /// <param name="instance">Instance of a class, which implements the target interface</param>
      /// <returns>A new instance of the specified interface, which forwards to <paramref name="instance"/></returns>
      /// <exception cref="ArgumentNullException"><paramref name="instance"/> is <c>null</c></exception>
      /// <exception cref="RemoteCallException">Property of type <typeparamref name="TInterface"/> is not public</exception>
      public static TInterface Wrap<TInterface>(object instance)
      {
         // Every wrapper shares the one method logger created in the static constructor.
         return logger.Wrap<TInterface>(instance);
      }

      /// <summary>
      /// Gets underlying target object from a wrapper
      /// </summary>
      /// <param name="instance">Wrapper object</param>
      /// <returns>Underlying object given to <see cref="Wrap{TInterface}"/></returns>
      /// <exception cref="ArgumentNullException"><paramref name="instance"/> is <c>null</c></exception>
      public static object GetTarget(object instance)
      {
         return logger.GetTarget(instance);
      }

      /// <summary>
      /// Creates an object and returns a wrapper for an interface implemented by the specified object type,
      /// which logs the interface method calls via <see cref="InterfaceMethodLogger"/>.
      /// Please look at <see cref="InterfaceVisitor.Create{TObject,TInterface}"/> for details.
      /// </summary>
      /// <typeparam name="TObject">The object type to create</typeparam>
      /// <typeparam name="TInterface">The target interface</typeparam>
      /// <param name="args">Object instantiation arguments</param>
      /// <returns>A new instance of the specified interface, which forwards to <typeparamref name="TObject"/></returns>
      /// <exception cref="RemoteCallException">Problem with instantiation of <typeparamref name="TObject" />, i.e. missing constructor, etc.</exception>
      public static TInterface Create<TObject, TInterface>(params object[] args)
      {
         // Instantiation and wrapping both happen inside the method logger, so construction errors
         // surface here rather than at the caller.
         return logger.Create<TObject, TInterface>(args);
      }

      /// <summary>
      /// Log the string to the log file.
      /// </summary>
      /// <param name="message">An optional message to include as part of the log.</param>
      public static void Log(string message)
      {
         // Free-text messages go to the implementation log, separate from the interface method
         // log.
         loggerImplementation.Log(message);
      }

      /// <summary>
      /// Log the error to the log file.
      /// </summary>
      /// <param name="message">Message string</param>
      public static void LogError(string message)
      {
         loggerImplementation.LogError(message);
      }

      /// <summary>
      /// Log the exception to the log file.
      /// </summary>
      /// <param name="exception">Exception object</param>
      /// <param name="message">Message string</param>
      public static void LogException(Exception exception, string message = "")
      {
         loggerImplementation.LogException(exception, message);
      }

      /// <summary>
      /// Log the warning to the log file.
      /// </summary>
      /// <param name="message">Message string</param>
      public static void LogWarning(string message)
      {
         loggerImplementation.LogWarning(message);
      }

      /// <summary>
      /// Changes default behavior of logging to a different directory based on application configuration.
      /// </summary>
      private static void CustomizeLoggingDirectory()
      {
         // A missing key returns null and keeps the default paths; an empty value is still taken
         // as a directory.
         string customLoggingDirectory = ConfigurationManager.AppSettings[APP_CONFIG_DIRECTORY_PARAM];
         if (customLoggingDirectory != null)
         {
            // Environment variables are expanded so a setting such as a user profile variable
            // resolves to a real path.
            customLoggingDirectory = Environment.ExpandEnvironmentVariables(customLoggingDirectory);
            // Only the directory changes; the file names of the default paths are kept.
            filePath = Path.Combine(customLoggingDirectory, Path.GetFileName(filePath));
            filePathImpl = Path.Combine(customLoggingDirectory, Path.GetFileName(filePathImpl));
         }
      }

      /// <summary>
      /// Get the log size from the application configuration.
      /// </summary>
      /// <param name="parameterName">Name of parameter that stores log size</param>
      /// <returns>Log size in bytes</returns>
      private static uint GetLogSize(string parameterName)
      {
          string size = ConfigurationManager.AppSettings[parameterName];
          uint result;
          // Negative, non-numeric or too-large values fail to parse as uint and use the default.
          if ((size != null) && uint.TryParse(size, out result))
          {
              return result;
          }
          else
          {
              // Default limit in bytes, used when the setting is missing or invalid.
              return 4048576;  
          }
      }
   }
}
