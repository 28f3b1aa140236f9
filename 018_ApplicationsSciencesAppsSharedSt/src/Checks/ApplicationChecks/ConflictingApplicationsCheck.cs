/*
 * Reads a comma-separated list of process names from the application settings. It fails the
 * start-up with an Error that names every listed process with at least one running instance. It
 * declares no dependencies.
 */
using System;
using System.Configuration;
using System.Linq;
using Applications.SciencesAppsShared.StartupChecks.BusinessLogic.Interfaces;
using JalsaFen.Core.Utilities.Process;

namespace Applications.SciencesAppsShared.StartupChecks.BusinessLogic.Checks.ApplicationChecks
{
    /// <summary>
    /// Fails while a process runs whose name the application setting "ConflictingApplications"
    /// lists (comma-separated); with no such setting nothing conflicts.
    /// </summary>
    public class ConflictingApplicationsCheck : CheckWithDependencies, IApplicationCheck
    {
        private const string ConflictingApplicationsKey = "ConflictingApplications";

        public override ResultDescription Perform()
        {
            // A missing setting becomes an empty string, which gives no names. Entries are trimmed
            // after splitting, so " foo , bar" checks "foo" and "bar".
            var names = (ConfigurationManager.AppSettings[ConflictingApplicationsKey] ?? string.Empty)
                .Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(n => n.Trim());
            var processHelper = new ProcessHelper();
            // ToArray runs the process lookups once, so the same list decides the result and fills
            // the message.
            var running = names.Where(n => processHelper.GetProcessesByName(n).Any()).ToArray();

            return running.Any()
                ? new ResultDescription(nameof(ConflictingApplicationsCheck), ResultDescription.VerificationResult.Error, null, StartupCheckDescriptions.ApplicationsRunning(string.Join(", ", running)))
                : new ResultDescription(nameof(ConflictingApplicationsCheck), ResultDescription.VerificationResult.Verified);
        }
    }
}
