using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks
{
    /// <summary>
    /// Define a task builder for <see cref="ReportCurrentBatchRunActivity"/>
    /// </summary>
    public class ReportCurrentBatchRunActivityBuilder : ActivityBuilderBase
    {

        /// <summary>
        /// No task is built; the activity only reports status.
        /// </summary>
        public override ITask BuildTask()
        {
           // ReportCurrentBatchRunActivity does not have any corresponding task
            return null;
        }

        public override ITask BuildActivity(ITask task)
        {
            return new ReportCurrentBatchRunActivity(TomoActivityData, TomoActivityServices);
        }
    }
}
