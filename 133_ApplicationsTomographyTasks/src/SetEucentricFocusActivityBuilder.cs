/*
 * Builds the eucentric focus activity on the shared low-dose server. There is no task, so
 * BuildTask returns null and BuildActivity ignores its argument.
 */
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks
{
    public class SetEucentricFocusActivityBuilder : ActivityBuilderBase
    {
        public override ITask BuildTask()
        {
            return null;
        }

        public override ITask BuildActivity(ITask task)
        {
            return new SetEucentricFocusActivity(TomoActivityServices.LowDoseServer);
        }
    }
}
