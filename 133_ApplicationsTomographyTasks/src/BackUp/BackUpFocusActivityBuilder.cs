/*
 * Supplies no separate task; the activity is built from the tomography data and the low-dose
 * server.
 */
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks.BackUp
{
    public class BackUpFocusActivityBuilder : ActivityBuilderBase
    {
        public override ITask BuildTask()
        {
            return null;
        }

        public override ITask BuildActivity(ITask task)
        {
            return new BackUpFocusActivity(TomoActivityData, TomoActivityServices.LowDoseServer);
        }
    }
}
