/*
 * Creates a new SetOutputFileNameForTheCurrentPositionTask and wraps it, cast to its interface, in
 * the activity together with the shared activity data.
 */
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks
{
    public class SetOutputFileNameForTheCurrentPositionActivityBuilder : ActivityBuilderBase
    {
        public override ITask BuildTask()
        {
            return new SetOutputFileNameForTheCurrentPositionTask();
        }

        public override ITask BuildActivity(ITask task)
        {
            return
               new SetOutputFileNameForTheCurrentPositionActivity(TomoActivityData, task as ISetOutputFileNameForTheCurrentPositionTask);
        }
    }
}
