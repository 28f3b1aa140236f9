using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks
{
    /// <summary>
    ///     Creates activities that measure exposure time adjustment factor activity.
    /// </summary>
    public class MeasureExposureTimeAdjustmentFactorActivityBuilder : ActivityBuilderBase
    {
        /// <summary>
        ///     Builds the task.
        /// </summary>
        /// <returns>The built task.</returns>
        public override ITask BuildTask()
        {
            return null;
        }

        /// <summary>
        ///     Builds the activity that configures and executes the base task.
        /// </summary>
        /// <param name="task">The base task to execute.</param>
        /// <returns>The built activity.</returns>
        public override ITask BuildActivity(ITask task)
        {
            // Reads IntensityRatio, so it must be scheduled after
            // MeasureMeanIntensityRatioActivity.
            return new MeasureExposureTimeAdjustmentFactorActivity(TomoActivityData);
        }
    }
}
