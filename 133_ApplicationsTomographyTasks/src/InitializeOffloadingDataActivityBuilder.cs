namespace Applications.Tomography.Tasks
{
    using Rendario.Applications.Common.Tasks;

    /// <summary>
    ///     Activity which creates initialize offloading data activity with activity data and services.
    /// </summary>
    public class InitializeOffloadingDataActivityBuilder : ActivityBuilderBase
    {
        /// <summary>
        ///     Builds the task.
        /// </summary>
        /// <returns>Build Task.</returns>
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
            // No base task is used; DMP access comes from the activity services.
            return new InitializeOffloadingDataActivity(TomoActivityData, TomoActivityServices.DMPService);
        }
    }
}
