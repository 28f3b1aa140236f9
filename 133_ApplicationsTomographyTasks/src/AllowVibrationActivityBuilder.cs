using Applications.Tomography.Tasks.Data;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks
{
    /// <summary>
    /// Builds the activity that allows the stage vibration.
    /// </summary>
    public class AllowVibrationActivityBuilder : ActivityBuilderBase
    {
        public override ITask BuildTask()
        {
            // no task
            return null;
        }

        /// <summary>
        /// The task argument is ignored, because this activity needs no underlying task and
        /// BuildTask returns null.
        /// </summary>
        public override ITask BuildActivity(ITask task)
        {
            return new AllowVibrationActivity();
        }
    }
}
