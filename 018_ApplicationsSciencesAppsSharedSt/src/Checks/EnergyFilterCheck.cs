/*
 * Only when the instrument configuration reports EFTEM does this read the energy filter mode from
 * the shared instrument. Any exception from that read becomes an Error carrying its message.
 * Without EFTEM the result is Verified.
 */
using System;
using Rendario.Applications.Common.Omp.Interface;

namespace Applications.SciencesAppsShared.StartupChecks.BusinessLogic.Checks
{
    /// <summary>
    /// Where the instrument has an energy filter (EFTEM), fails when the filter cannot be reached.
    /// </summary>
    public class EnergyFilterCheck : CheckWithDependencies
    {
        public EnergyFilterCheck() : base(typeof(InstrumentServerCompatibilityCheck))
        {
        }

        public override ResultDescription Perform()
        {
            var instrument = OmpFactory.Instrument;
            if (instrument.Configuration.EftemAvailable)
            {
                try
                {
                    // Reading the mode is the probe: a filter that cannot be reached throws here,
                    // and the catch below reports it.
                    var mode = instrument.Column.Optics.Energyfilter.Mode;
                }
                catch (Exception e)
                {
                    return new ResultDescription(nameof(EnergyFilterCheck), ResultDescription.VerificationResult.Error, null, StartupCheckDescriptions.EnergyFilterNotAvailable(e.Message));
                }
            }

            return new ResultDescription(nameof(EnergyFilterCheck), ResultDescription.VerificationResult.Verified);
        }
    }
}
