using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks
{
    /// <summary>
    ///     Creates activities which measure intesity ratio of last acquired image with image bin reduction closest to the minimum tilt angle
    /// </summary>
    public class MeasureIntensityRatioAtMinimumAngleActivityBuilder : ActivityBuilderBase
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
            // Must run while the center feature image holds the minimum-angle acquisition.
            return new MeasureIntensityRatioAtMinimumAngleActivity(TomoActivityData);
        }
    }
}
