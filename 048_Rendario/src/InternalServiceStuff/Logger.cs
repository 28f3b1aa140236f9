/*
 * Sends messages from the service's components to the single log writer that COMService owns,
 * tagging each with an originator name chosen from the Originator the instance was built with; the
 * static Report uses the bare name for service-wide events. Each reporting method reads
 * COMService.LogWriter on every call, so messages sent before the writer exists, or after its
 * creation failed, are dropped without notice.
 */
using Rendario.AccountManagerService;
using Rendario.Infra.LogWriter;
using Microsoft.Win32;

namespace InternalServiceStuff
{
    /// <summary>
    /// Thin wrapper that tags each message with "CyviNia" plus a suffix for the owning component,
    /// e.g. "CyviNia.UserAccounts".
    /// </summary>
    class Logger
    {
        /// <summary>
        /// Fixed at construction; it decides the suffix that GetOriginator appends on each report.
        /// </summary>
        private Originator myOriginatorType;


        public Logger(Originator originator)
        {
            myOriginatorType = originator;
        }

        private static string GetDefaultOriginator()
        {
            return "CyviNia";
        }

        /// <summary>
        /// Rebuilt on every call rather than cached; the switch appends a suffix only for the four
        /// listed Originator values.
        /// </summary>
        private string GetOriginator()
        {
            string originator = GetDefaultOriginator();
            // An Originator without a case here is logged under the bare "CyviNia" name.
            switch (myOriginatorType)
            {
                case Originator.OperatingMode:
                    originator += ".OperatingMode";
                    break;
                case Originator.FeaturePolices:
                    originator += ".FeaturePolices";
                    break;
                case Originator.ServiceTools:
                    originator += ".ServiceTools";
                    break;
                case Originator.UserAccounts:
                    originator += ".UserAccounts";
                    break;
                default:
                    break;
            }

            return originator;
        }


        public void ReportError(string message)
        {
            if (COMService.LogWriter != null)
                COMService.LogWriter.Report(Severity.Error, Category.App, GetOriginator(), message);
        }

        public void ReportWarning(string message)
        {
            if (COMService.LogWriter != null)
                COMService.LogWriter.Report(Severity.Warning, Category.App, GetOriginator(), message);
        }

        public void ReportInfo(string message)
        {
            if (COMService.LogWriter != null)
                COMService.LogWriter.Report(Severity.Information, Category.App, GetOriginator(), message);
        }

        /// <summary>
        /// Static, so it needs no instance; COMService's start and stop messages use it with the
        /// caller's own severity and category.
        /// </summary>
        public static void Report(string message, Severity severity, Category category)
        {
            if (COMService.LogWriter != null)
                COMService.LogWriter.Report(severity, category, GetDefaultOriginator(), message);
        }
    }
}
