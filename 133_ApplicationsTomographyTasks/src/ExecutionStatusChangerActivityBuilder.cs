namespace Applications.Tomography.Tasks
{
    using Rendario.Applications.Common.Tasks;

    /// <summary>
    ///     Creates activities with Tomography Activity Services.   
    /// </summary>
    public class ExecutionStatusChangerActivityBuilder : ActivityBuilderBase
    {
        /// <summary>
        ///     Builds the task.
        /// </summary>
        /// <returns>Builded Task.</returns>
        public override ITask BuildTask()
        {
            // No base task; the activity does all the work.
            return null;
        }

        public override ITask BuildActivity(ITask task)
        {
            return new ExecutionStatusChangerActivity(TomoActivityServices.ExecutionStatus);
        }
    }
}
