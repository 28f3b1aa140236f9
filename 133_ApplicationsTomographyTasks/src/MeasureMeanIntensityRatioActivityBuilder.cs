namespace Applications.Tomography.Tasks
{
    using Rendario.Applications.Common.Tasks;

    /// <summary>
    ///     Builds the activity that measures Mean Intensity Ratio 
    /// </summary>
    public class MeasureMeanIntensityRatioActivityBuilder : ActivityBuilderBase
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
            // Both ratio measurement activities must have run before this one.
            return new MeasureMeanIntensityRatioActivity(TomoActivityData, TomoActivityServices);
        }
    }
}
