namespace Applications.Tomography.Tasks
{
    using Rendario.Applications.Common.Tasks;
    using Applications.Tomography.Tasks.Data;

    /// <summary>
    /// Measures the mean intensity ratio activity.
    /// </summary>
    /// <seealso cref="ITask" />
    public class MeasureMeanIntensityRatioActivity : ITask
    {
        private readonly ITomoActivityData _activityData;
        private readonly ITomoActivityServices _activityServices;

        /// <summary>
        /// Initializes a new instance of the <see cref="MeasureMeanIntensityRatioActivity"/> class.
        /// </summary>
        /// <param name="activityData">The activity data.</param>
        /// <param name="activityServices">The activity services.</param>
        public MeasureMeanIntensityRatioActivity(ITomoActivityData activityData, ITomoActivityServices activityServices)
        {
            _activityData = activityData;
            _activityServices = activityServices;
        }

        /// <summary>
        /// Executes this instance.
        /// </summary>
        public void Execute()
        {
            // Example: 1200 at the minimum angle and 600 at the maximum gives a ratio of 2. A zero
            // maximum-angle value gives Infinity or NaN, not an exception.
            _activityData.DoseParameters.IntensityRatio = _activityData.DoseParameters.DoseFactor.IntensityRatioAtMinimumAngle / _activityData.DoseParameters.DoseFactor.IntensityRatioAtMaximumAngle;

            var message = string.Format(Resources.AutoIntensityCalculationDone, _activityData.DoseParameters.IntensityRatio);
            
            _activityServices.StatusUpdateService.ReportNotification(message);
        }

    }
}
