/*
 * Supplies no separate task; the back-up activity is built from the shared tomography data and
 * services alone.
 */
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks.BackUp
{
    public class BackUpBatchExposureDefocusActivityBuilder : ActivityBuilderBase
    {
        public override ITask BuildTask()
        {
            return null;
        }

        public override ITask BuildActivity(ITask task)
        {
            return new BackUpBatchExposureDefocusActivity(TomoActivityData, TomoActivityServices);
        }
    }
}
