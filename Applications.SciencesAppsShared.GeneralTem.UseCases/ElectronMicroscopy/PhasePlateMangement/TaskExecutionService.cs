using Rendario.Applications.Common.Omp.Interface;

namespace Applications.SciencesAppsShared.GeneralTem.UseCases.ElectronMicroscopy.PhasePlateMangement
{
    /// <summary>
    /// The optics steps of the phase plate's management on the instrument that OmpFactory holds.
    /// </summary>
    public static class TaskExecutionService
    {
        /// <summary>
        /// Sets the projection's defocus and gives the one it had, which the caller sets back when its step has ended
        /// (<paramref name="setPreviousAfterCompletion"/>).
        /// </summary>
        public static double SetDefocus(double defocus, bool setPreviousAfterCompletion = false)
        {
            var projection = OmpFactory.Instrument.Column.Optics.Projection;
            double previous = projection.Defocus;
            projection.Defocus = defocus;
            return previous;
        }
    }
}
