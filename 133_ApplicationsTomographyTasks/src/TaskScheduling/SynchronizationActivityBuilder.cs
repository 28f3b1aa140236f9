using Rendario.Applications.Common.Tasks;
using Rendario.Applications.Common.Types;

namespace Applications.Tomography.Tasks.TaskScheduling
{
    /// <summary>
    /// Try to schedule tasks at roughly the same time
    /// </summary>
    public class SynchronizationActivityBuilder : ActivityBuilderBase
    {
        /// <summary>
        /// Creates the async task
        /// </summary>
        /// <returns></returns>
        public override ITask BuildTask()
        {
            // No base task is built; the synchronization activity needs no dependencies.
            return null;
        }

        /// <summary>
        /// Creates a synchronization activity
        /// </summary>
        /// <param name="task"></param>
        /// <returns></returns>
        public override ITask BuildActivity(ITask task)
        {
            // A new instance is created on every build, with no shared state passed in.
            return new SynchronizationActivity();
        }
    }
}
