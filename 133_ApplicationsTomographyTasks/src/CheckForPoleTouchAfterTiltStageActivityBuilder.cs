/*
 * Supplies only an activity: BuildTask returns null, and BuildActivity ignores its task argument
 * and wires the activity to the shared TomoActivityData.
 */
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks
{
    public class CheckForPoleTouchAfterTiltStageActivityBuilder : ActivityBuilderBase
    {
        public override ITask BuildTask()
        {
            return null;
        }

        public override ITask BuildActivity(ITask task)
        {
            return new CheckForPoleTouchAfterTiltStageActivity(TomoActivityData);
        }
    }
}
