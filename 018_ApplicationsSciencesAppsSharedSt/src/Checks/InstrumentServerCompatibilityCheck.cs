/*
 * Asks the instrument provider to create the instrument. It reports Verified if that returns, or
 * an Error with the exception message if it throws. The energy filter, instrument state, version,
 * calibration and root storage path checks name this type as a dependency, so an error here makes
 * the runner skip them.
 */
using System;
using Applications.SciencesAppsShared.Infrastructure.Common;
using JalsaFen.Core.Utilities.Extensions;

namespace Applications.SciencesAppsShared.StartupChecks.BusinessLogic.Checks
{
    /// <summary>
    /// Creates the instrument (the microscope server, or the offline instrument when offline); fails
    /// when it cannot be created.
    /// </summary>
    public class InstrumentServerCompatibilityCheck : CheckWithDependencies
    {
        private readonly IOmpInstrumentProvider ompInstrumentProvider;

        public InstrumentServerCompatibilityCheck(IOmpInstrumentProvider ompInstrumentProvider)
        {
            this.ompInstrumentProvider = ompInstrumentProvider.ThrowWhenNull(nameof(ompInstrumentProvider));
        }

        public override ResultDescription Perform()
        {
            try
            {
                // Only whether creation throws matters; the created instrument is not kept by this
                // check.
                ompInstrumentProvider.CreateInstrument();
                return new ResultDescription(nameof(InstrumentServerCompatibilityCheck), ResultDescription.VerificationResult.Verified);
            }
            catch (Exception e)
            {
                return new ResultDescription(nameof(InstrumentServerCompatibilityCheck), ResultDescription.VerificationResult.Error, null, StartupCheckDescriptions.InstrumentNotAvailable(e.Message));
            }
        }
    }
}
