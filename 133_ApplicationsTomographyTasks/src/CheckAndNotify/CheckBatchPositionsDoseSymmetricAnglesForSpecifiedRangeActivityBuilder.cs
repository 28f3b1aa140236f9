/*
 * Builds only the batch dose-symmetric check activity: BuildTask supplies no underlying task. The
 * activity gets the batch, tilt-scheme and session parameters plus the status service.
 */
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks.CheckAndNotify
{
    public class CheckBatchPositionsDoseSymmetricAnglesForSpecifiedRangeActivityBuilder : ActivityBuilderBase
    {
        public override ITask BuildTask()
        {
            return null;
        }

        public override ITask BuildActivity(ITask task)
        {
            return new CheckBatchPositionsDoseSymmetricAnglesForSpecifiedRangeActivity(this.TomoActivityData.BatchParameters,
                this.TomoActivityData.TiltSchemeParameters, 
                this.TomoActivityData.SessionParameters, 
                this.TomoActivityServices.StatusUpdateService);
        }
    }
}
