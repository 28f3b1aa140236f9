/*
 * Fails with an Error when another process has the same name as the current process. It tells the
 * running copy apart from a second copy of the application by process id.
 */
using System.Linq;
using Applications.SciencesAppsShared.StartupChecks.BusinessLogic.Interfaces;
using JalsaFen.Core.Utilities.Extensions;
using JalsaFen.Core.Utilities.Interfaces;

namespace Applications.SciencesAppsShared.StartupChecks.BusinessLogic.Checks.ApplicationChecks
{
    /// <summary>
    /// Fails when another process of this application's name is running.
    /// </summary>
    public class CurrentApplicationNotRunningCheck : CheckWithDependencies, IApplicationCheck
    {
        private readonly IProcessHelper processHelper;

        public CurrentApplicationNotRunningCheck(IProcessHelper processHelper)
        {
            // Null is rejected at construction, so Perform never has to test the helper.
            this.processHelper = processHelper.ThrowWhenNull(nameof(processHelper));
        }

        public override ResultDescription Perform()
        {
            var current = processHelper.GetCurrentProcess();
            // Excluding the current Id keeps the running instance from counting itself. With one
            // copy running, the filtered set is empty and the check is Verified.
            var others = processHelper.GetProcessesByName(current.ProcessName).Where(p => p.Id != current.Id);

            return others.Any()
                ? new ResultDescription(nameof(CurrentApplicationNotRunningCheck), ResultDescription.VerificationResult.Error, null, StartupCheckDescriptions.ApplicationAlreadyRunning(current.ProcessName))
                : new ResultDescription(nameof(CurrentApplicationNotRunningCheck), ResultDescription.VerificationResult.Verified);
        }
    }
}
