/*
 * Supplies a shared property dictionary that tags log entries with an originator of "Sal", plus
 * string constants naming log categories.
 */
using System.Collections.Generic;

namespace Rendario.Applications.SAL.Infrastructure
{
    public static class LoggingDefinitions
    {
        static Dictionary<string, object> logProperties;

        /// <summary>
        /// The dictionary is built once, on first use of the class, with the single originator
        /// entry.
        /// </summary>
        static LoggingDefinitions()
        {
            logProperties = new Dictionary<string, object>();
            logProperties.Add("originator", "Sal");
        }

        /// <summary>
        /// Returns the same shared instance on every call, so any entry a caller adds or changes is
        /// seen by every later caller.
        /// </summary>
        public static Dictionary<string, object> GetSalOriginator()
        {
            return logProperties;
        }

        /// <summary>
        /// Each constant's value equals its name, so Categories.Hardware is "Hardware".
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
