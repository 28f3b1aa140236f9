using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks
{
    /// <summary>
    /// Define a task builder for <see cref="ReportCurrentBatchPositionStatusActivity"/>
    /// </summary>
    public class ReportCurrentBatchPositionStatusActivityBuilder : ActivityBuilderBase
    {
        /// <summary>
        /// No task is built; BuildActivity receives null and ignores it.
        /// </summary>
        public override ITask BuildTask()
        {
            // ReportCurrentBatchPositionStatusActivity does not have any corresponding task
            return null;
        }
        public override ITask BuildActivity(ITask task)
        {
            // Status is reported through the shared status update service.
            return new ReportCurrentBatchPositionStatusActivity(TomoActivityData, TomoActivityServices.StatusUpdateService);
        }
    }
}
