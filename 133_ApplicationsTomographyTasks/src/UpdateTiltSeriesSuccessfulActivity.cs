using Applications.Tomography.Tasks.Data;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks
{
    /// <summary>
    ///     A task <see cref="Rendario.Applications.Common.Tasks.ITask"/> to update if a tilt series acquisition was successful
    /// </summary>
    public class UpdateTiltSeriesSuccessfulActivity : ITask
    {
        private readonly ITomoActivityData _tomoActivityData;
        private readonly ITomoActivityServices _tomoActivityServices;
    
        /// <summary>
        /// The constructor.
        /// </summary>
        /// <param name="tomoActivityData">The tomo activity data</param>
        /// <param name="tomoActivityServices">The tomo activity services</param>
        public UpdateTiltSeriesSuccessfulActivity(ITomoActivityData tomoActivityData,
            ITomoActivityServices tomoActivityServices)
        {
            _tomoActivityData = tomoActivityData;
            _tomoActivityServices = tomoActivityServices;
        }

        /// <summary>
        ///     Methods to execute the logic of the task
        /// </summary>
        public void Execute()
        {
            // A skip request is only reported here; the series is still marked successful below.
            if (_tomoActivityData.ManualControl.SkipPositionRequested)
            {
                _tomoActivityServices.StatusUpdateService.ReportStatus(
                    string.Format(Resources.SkipPositionRequested, _tomoActivityData.BatchParameters.CurrentBatchPosition.Name));
            }

            // Set unconditionally, so a skipped position also counts as a successful tilt series.
            _tomoActivityData.AcquisitionParameters.IsTiltSeriesSuccessful = true;
        }
    }
}
