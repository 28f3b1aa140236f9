/*
 * Has no separate task. BuildTask returns null, and BuildActivity creates the tracking and search
 * restore activity from the builder's activity data and services.
 */
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks.Restore
{
    public class RestoreTrackingSearchSettingsActivityBuilder : ActivityBuilderBase
    {
        public override ITask BuildTask()
        {
            return null;
        }

        public override ITask BuildActivity(ITask task)
        {
            return new RestoreTrackingSearchSettingsActivity(TomoActivityData, TomoActivityServices);
        }
    }
}
