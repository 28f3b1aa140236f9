using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks
{
    /// <summary>
    ///     Activity which creates load search tracking to memory for batch position activity.  
    /// </summary>
    public class LoadSearchTrackingImagesToMemoryForBatchPositionActivityBuilder : ActivityBuilderBase
    {
        /// <summary>
        ///     Builds the task.
        /// </summary>
        /// <returns>The built Task.</returns>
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
            // No base task; the activity loads both batch images itself.
            return new LoadSearchTrackingImagesToMemoryForBatchPositionActivity(TomoActivityData, TomoActivityServices.BatchPositionService);
        }
    }
}
