/*
 * Reports Verified when the shared instrument says it is running, and an Error with a fixed
 * message otherwise. When InstrumentServerCompatibilityCheck is among the runner's checks and
 * ended in an error, this check is skipped.
 */
using Rendario.Applications.Common.Omp.Interface;

namespace Applications.SciencesAppsShared.StartupChecks.BusinessLogic.Checks
{
    /// <summary>
    /// Fails when the instrument that the server check created is not running.
    /// </summary>
    public class InstrumentStateCheck : CheckWithDependencies
    {
        public InstrumentStateCheck() : base(typeof(InstrumentServerCompatibilityCheck))
        {
        }

        public override ResultDescription Perform()
        {
            return OmpFactory.Instrument.IsRunning
                ? new ResultDescription(nameof(InstrumentStateCheck), ResultDescription.VerificationResult.Verified)
                : new ResultDescription(nameof(InstrumentStateCheck), ResultDescription.VerificationResult.Error, null, StartupCheckDescriptions.InstrumentNotRunning);
        }
    }
}
