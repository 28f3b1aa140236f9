using Applications.SciencesAppsShared.Types.Extensions;
using Applications.Tomography.HealthMonitoring.Events;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Tasks;
using Rendario.Applications.Common.Types;

namespace Applications.Tomography.Tasks.Util
{
    /// <summary>
    /// Default implementation of <see cref="IAcquireImageWithDefocusHelper"/>
    /// </summary>
    public class AcquireImageWithDefocusHelper : IAcquireImageWithDefocusHelper
    {
        private readonly IHealthMonitorTomographyEvents _healthMonitorTomographyEvents;

        /// <summary>
        /// The constructor
        /// </summary>
        /// <param name="healthMonitorTomographyEvents">Client proxy cache handling calls to the HealthMonitor</param>
        public AcquireImageWithDefocusHelper(IHealthMonitorTomographyEvents healthMonitorTomographyEvents)
        {
            _healthMonitorTomographyEvents = healthMonitorTomographyEvents;
        }

        /// <summary>
        /// Sets the stage defocus and performs actual image acquisition.
        /// </summary>
        /// <param name="acquireImageTask">Acquisition task to execute.</param>
        /// <param name="imageDefocus">Defocus value to write to the image.</param>
        /// <param name="appliedDefocus">Stage defocus value to add to microscope settings before image acquisition. Value is limited to stage focus range.</param>
        /// <param name="logToHm">Log defocus change through HM probe.</param>
        public void SetDefocusAndAcquire(IAcquireImageTask acquireImageTask, double imageDefocus, double appliedDefocus, bool logToHm)
        {
            // The finally block undoes the defocus offset even when acquisition or tagging throws,
            // so the column is never left shifted.
            try
            {
                // The offset is added to the current defocus, not assigned, so any defocus already
                // set is kept; for example -2 plus an offset of -1 gives -3 during the exposure.
                OmpFactory.Instrument.Column.Optics.Projection.Defocus += appliedDefocus;
                if (logToHm)
                {
                    // The value reported is the resulting total defocus, not the offset.
                    _healthMonitorTomographyEvents.RaiseDefocusChanged(OmpFactory.Instrument.Column.Optics.Projection.Defocus);
                }

                acquireImageTask.Execute();

                // The image records imageDefocus, which may differ from the offset actually
                // applied to the column.
                acquireImageTask.Image.SetCustomData("AppliedDefocus", imageDefocus);
            }
            finally
            {
                // Subtracting the same amount restores the defocus only if nothing else changed it
                // during acquisition.
                OmpFactory.Instrument.Column.Optics.Projection.Defocus -= appliedDefocus;
            }
        }
    }
}
