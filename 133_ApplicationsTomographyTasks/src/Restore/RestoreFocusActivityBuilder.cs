/*
 * Has no separate task. BuildTask returns null, and BuildActivity creates the focus restore
 * activity from the activity data and the low-dose server.
 */
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks.Restore
{
    public class RestoreFocusActivityBuilder : ActivityBuilderBase
    {
        public override ITask BuildTask()
        {
            return null;
        }

        public override ITask BuildActivity(ITask task)
        {
            return new RestoreFocusActivity(TomoActivityData, TomoActivityServices.LowDoseServer);
        }
    }
}
