using Applications.Tomography.Tasks.Data;
using Rendario.Applications.Common.Tasks;
using Rendario.Applications.Common.Types;

namespace Applications.Tomography.Tasks
{
    /// <summary>
    ///     A builder for a task <see cref="Rendario.Applications.Common.Tasks.ITask"/> to update if a tilt series acquisition 
    ///     was successful
    /// </summary>
    public class UpdateTiltSeriesSuccessfulActivityBuilder : ActivityBuilderBase
    {
        /// <summary>
        ///     Creates the task <see cref="ITask"/>
        /// </summary>
        /// <returns>The <see cref="ITask"/></returns>
        public override ITask BuildTask()
        {
            // No base task is built; BuildActivity receives null for its task argument.
            return null;
        }

        /// <summary>
        ///     Builds the activity <see cref="ITask"/>
        /// </summary>
        /// <param name="task">Base task to act upon</param>
        /// <returns>A <see cref="ITask"/> item</returns>
        public override ITask BuildActivity(ITask task)
        {
            // The activity takes the shared data and services, so its success flag is visible to
            // later steps.
            return new UpdateTiltSeriesSuccessfulActivity(TomoActivityData, TomoActivityServices);
        }
    }
}
