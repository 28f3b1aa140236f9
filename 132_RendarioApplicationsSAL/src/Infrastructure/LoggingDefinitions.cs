/*
 * Shared logging metadata: one property bag that tags log entries with originator "Sal", plus
 * string constants for log categories.
 */
using System.Collections.Generic;

namespace Rendario.Applications.SAL.Infrastructure
{
    public static class LoggingDefinitions
    {
        static LoggingDefinitions()
        {
            // Built once per process. GetSalOriginator hands out this same instance on every call,
            // so a caller that adds or changes a key affects every later user.
            logProperties = new Dictionary<string, object>();
            logProperties.Add("originator", "Sal");
        }


        public static Dictionary<string, object> GetSalOriginator()
        {
            return logProperties;
        }


        /// <summary>
        /// Constants are compiled into the calling code, so code that uses them only picks up a
        /// changed value when it is rebuilt.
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


        private static Dictionary<string, object> logProperties;
    }
}
