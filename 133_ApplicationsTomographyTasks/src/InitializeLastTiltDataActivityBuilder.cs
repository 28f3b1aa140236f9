using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks
{
    /// <summary>
    ///     Creates activities with TomoActivityData <see cref="ActivityBuilderBase.TomoActivityData"/>.
    /// </summary>
    public class InitializeLastTiltDataActivityBuilder : ActivityBuilderBase
    {
        /// <summary>Builds the task.</summary>
        /// <returns>The built Task</returns>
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
            // No base task; the activity works on the shared activity data.
            return new InitializeLastTiltDataActivity(TomoActivityData);
        }
    }
}
