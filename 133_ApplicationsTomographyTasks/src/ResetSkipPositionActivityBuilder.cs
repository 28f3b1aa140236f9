using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks
{

    /// <summary>
    /// Define a task builder for <see cref="ResetSkipPositionActivity"/>
    /// </summary>
    public class ResetSkipPositionActivityBuilder : ActivityBuilderBase
    {
        /// <summary>
        /// This activity has no task; only the activity is built.
        /// </summary>
        public override ITask BuildTask()
        {
            // ResetSkipPositionActivity does not have any corresponding task
            return null;
        }

        public override ITask BuildActivity(ITask task)
        {
            return new ResetSkipPositionActivity(TomoActivityData);
        }
    }
}
