namespace Applications.Tomography.Tasks
{
    using Rendario.Applications.Common.Tasks;

    /// <summary>
    /// Creates activities that pause the flow and waits for user to continue.
    /// </summary>
    public class PauseActivityBuilder : ActivityBuilderBase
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
             // Always uses the wait-after-tilt message.
             return new PauseActivity(Resources.WaitAfterTiltMessage);
        }
    }
}
