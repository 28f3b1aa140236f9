using Rendario.Applications.Common.Omp.Interface;

namespace Applications.SciencesAppsShared.RuntimeChecks.BusinessLogic.Checks
{
    /// <summary>
    /// Violated when the instrument leaves the mode (TEM or STEM) it was in when the checks were loaded.
    /// </summary>
    public class InstrumentModeRuntimeCheck : InstrumentRuntimeCheckBase<InstrumentMode>
    {
        protected override InstrumentMode ReadValue() => Instrument.Mode;
    }
}
