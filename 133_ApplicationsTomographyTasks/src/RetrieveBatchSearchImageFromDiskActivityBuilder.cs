/*
 * Creates the search image retrieval activity with the shared activity data and the batch position
 * service; there is no separate task, so BuildTask returns null.
 */
using Applications.Tomography.Tasks.Data;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks
{
    public class RetrieveBatchSearchImageFromDiskActivityBuilder : ActivityBuilderBase
    {
        public override ITask BuildTask()
        {
            return null;
        }

        public override ITask BuildActivity(ITask task)
        {
            return new RetrieveBatchSearchImageFromDiskActivity(TomoActivityData, TomoActivityServices.BatchPositionService);
        }
    }
}
