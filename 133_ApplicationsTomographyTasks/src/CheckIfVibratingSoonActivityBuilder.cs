/*
 * Pairs a new PrepareAvoidVibrationTask with the activity that runs it, using the shared status
 * update service.
 */
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks
{
    public class CheckIfVibratingSoonActivityBuilder : ActivityBuilderBase
    {
        public override ITask BuildTask()
        {
            return new PrepareAvoidVibrationTask();
        }

        public override ITask BuildActivity(ITask task)
        {
            // `as` yields null for any other task type, and the activity constructor rejects null
            // with ArgumentNullException.
            return new CheckIfVibratingSoonActivity(
                task as PrepareAvoidVibrationTask,
                TomoActivityServices.StatusUpdateService);
        }
    }
}
