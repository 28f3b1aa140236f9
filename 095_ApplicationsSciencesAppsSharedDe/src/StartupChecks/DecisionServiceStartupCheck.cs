/*
 * Reports at startup whether the decision service can be reached. If the helper says the real
 * service is not to be used, the check passes at once without probing. Otherwise it probes the
 * connection, publishes the outcome through the helper, and returns either a verified result or a
 * tolerated failure with a warning. A failed probe also raises RetryNeeded. Perform runs the async
 * path synchronously, and the base class is given no dependency types.
 */
using Applications.SciencesAppsShared.StartupChecks.BusinessLogic;
using Applications.SciencesAppsShared.StartupChecks.BusinessLogic.Checks;
using Applications.SciencesAppsShared.StartupChecks.BusinessLogic.Interfaces;
using System;
using System.Threading.Tasks;
using JalsaFen.Core.Utilities.Extensions;

namespace Applications.SciencesAppsShared.DecisionService.StartupChecks
{
    public class DecisionServiceStartupCheck : CheckWithDependencies, IOptionalFeatureStartupCheck
    {
        private IDecisionServiceStartupCheckHelper DecisionServiceStartupCheckHelper { get; }

        /// <summary>
        /// Both results are built once per instance, and the same objects are returned by every
        /// run.
        /// </summary>
        private ResultDescription VerifiedResult { get; } = new ResultDescription(nameof(DecisionServiceStartupCheck), ResultDescription.VerificationResult.Verified, null);
        /// <summary>
        /// Returned only when the probe fails; it is tolerated rather than verified and carries a
        /// warning text from the resources.
        /// </summary>
        private ResultDescription NotAvailableResult { get; } = new ResultDescription(
            nameof(DecisionServiceStartupCheck),
            ResultDescription.VerificationResult.FailureTolerated,
            null,
            Properties.Resources.DS_NotAvailable_StartupCheckWarning);

        public DecisionServiceStartupCheck(IDecisionServiceStartupCheckHelper decisionServiceStartupCheckHelper)
            : base(Array.Empty<Type>())
        {
            DecisionServiceStartupCheckHelper = decisionServiceStartupCheckHelper.ThrowWhenNull(nameof(decisionServiceStartupCheckHelper));
        }

        /// <summary>
        /// True only after a failed probe; every run clears it first.
        /// </summary>
        public bool RetryNeeded { get; private set; }

        public override ResultDescription Perform()
        {
            // Blocks the caller until the async check completes. ConfigureAwait(false) keeps the
            // continuation off a captured synchronization context, so the blocking wait cannot
            // deadlock on a single-threaded context.
            return PerformAsync().ConfigureAwait(false).GetAwaiter().GetResult();
        }

        private async Task<ResultDescription> PerformAsync()
        {
            // Cleared first so that a skipped run or a later successful run does not keep a true
            // value from an earlier failure.
            RetryNeeded = false;

            // Skipping the probe here leaves the shared availability flag untouched.
            if (!DecisionServiceStartupCheckHelper.ShouldRealServiceBeUsed)
            {
                return VerifiedResult;
            }

            if (await DecisionServiceStartupCheckHelper.CheckDecisionServiceConnectionAsync())
            {
                // Availability is recorded before returning, so the shared connection state
                // matches what this probe found.
                DecisionServiceStartupCheckHelper.SetIsServiceAvailable(true);
                return VerifiedResult;
            }

            RetryNeeded = true;
            DecisionServiceStartupCheckHelper.SetIsServiceAvailable(false);
            return NotAvailableResult;
        }
    }
}
