/*
 * Provides one shared log-property dictionary naming the originator, plus category name constants
 * for tagging log entries.
 */
using System.Collections.Generic;

namespace Rendario.Applications.SAL.Infrastructure
{
    public static class LoggingDefinitions
    {
        private static Dictionary<string, object> logProperties;

        /// <summary>
        /// Filled once by the static constructor. GetSalOriginator returns this same mutable
        /// dictionary to every caller, so a change made by one caller is seen by all.
        /// </summary>
        static LoggingDefinitions()
        {
            logProperties = new Dictionary<string, object>();
            logProperties.Add("originator", "Sal");
        }

        public static Dictionary<string, object> GetSalOriginator()
        {
            return logProperties;
        }

        /// <summary>
        /// Each constant's value equals its own name, so a category can be written either way.
        /// </summary>
        public class Categories
        {
            public const string All = "All";
            public const string Communication = "Communication";
            public const string Configuration = "Configuration";
            public const string Developer1 = "Developer1";
            public const string Developer2 = "Developer2";
            public const string Hardware = "Hardware";
            public const string InternalError = "InternalError";
            public const string MethodInvocation = "MethodInvocation";
            public const string Notification = "Notification";
            public const string Parameter = "Parameter";
            public const string Service = "Service";
            public const string Startup = "Startup";
            public const string StateChange = "StateChange";
            public const string Synchronization = "Synchronization";
        }
    }
}
