using Rendario.Applications.Common.Omp.Interface;

namespace Applications.SciencesAppsShared.RuntimeChecks.BusinessLogic.Checks
{
    /// <summary>
    /// Violated when the projection leaves the lens (magnification) series it was in when the checks were loaded.
    /// </summary>
    public class LensSeriesRuntimeCheck : InstrumentRuntimeCheckBase<MagnificationSeries>
    {
        protected override MagnificationSeries ReadValue() => Instrument.Column.Optics.Projection.MagnificationSeries;
    }
}
