/*
 * Pairs a new RestoreExposureTimeTask with the activity that feeds it. The activity receives the
 * task cast to IRestoreExposureTimeTask and the preset manager, and builds its own exposure time
 * helper.
 */
using Applications.Tomography.BusinessLogic;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks.Restore
{
    public class RestoreExposureTimeActivityBuilder : ActivityBuilderBase
    {
        public override ITask BuildTask()
        {
            return new RestoreExposureTimeTask();
        }

        public override ITask BuildActivity(ITask task)
        {
            // The `as` cast gives null when the supplied task does not implement
            // IRestoreExposureTimeTask.
            return new RestoreExposureTimeActivity(TomoActivityData, TomoActivityServices, task as IRestoreExposureTimeTask, TomoActivityServices.PresetManager);
        }
    }
}
