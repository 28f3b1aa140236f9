/*
 * Creates the avoid-vibration activity, which takes no data or services; BuildTask returns null,
 * so no separate task is built.
 */
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks
{
    public class RunStartAvoidVibrationActivityBuilder : ActivityBuilderBase
    {
        public override ITask BuildTask()
        {
            return null;
        }

        public override ITask BuildActivity(ITask task)
        {
            return new RunStartAvoidVibrationActivity();
        }
    }
}
