/*
 * Supplies no separate task; the activity is built from the shared tomography data and services
 * alone.
 */
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks.BackUp
{
    public class BackUpTrackingSearchSettingsActivityBuilder : ActivityBuilderBase
    {
        public override ITask BuildTask()
        {
            return null;
        }

        public override ITask BuildActivity(ITask task)
        {
            return new BackUpTrackingSearchSettingsActivity(TomoActivityData, TomoActivityServices);
        }
    }
}
