/*
 * Creates a BackUpExposureTimeTask and wraps it in the activity; the task is passed through an
 * as-cast, so a task of another type arrives as null.
 */
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks.BackUp
{
    public class BackUpExposureTimeActivityBuilder : ActivityBuilderBase
    {
        public override ITask BuildTask()
        {
            return new BackUpExposureTimeTask();
        }

        public override ITask BuildActivity(ITask task)
        {
            return new BackUpExposureTimeActivity(TomoActivityData, task as IBackUpExposureTimeTask, TomoActivityServices.PresetManager);
        }
    }
}
