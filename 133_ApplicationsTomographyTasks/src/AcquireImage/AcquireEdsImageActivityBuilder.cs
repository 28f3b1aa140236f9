/*
 * Supplies no separate task, and builds the EDS acquisition activity from the shared tomography
 * data, the Velox EDS service and the status update service.
 */
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks.AcquireImage
{
    public class AcquireEdsImageActivityBuilder : ActivityBuilderBase
    {
        public override ITask BuildTask()
        {
            return null;
        }

        public override ITask BuildActivity(ITask task)
        {
            return new AcquireEdsImageActivity(TomoActivityData, TomoActivityServices.VeloxEdsService, TomoActivityServices.StatusUpdateService);
        }
    }
}
