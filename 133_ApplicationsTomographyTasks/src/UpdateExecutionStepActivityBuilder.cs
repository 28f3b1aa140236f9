using Rendario.Applications.Common.Tasks;
using Applications.Tomography.Tasks.Data;

namespace Applications.Tomography.Tasks
{
    /// <summary>
    ///     A builder for a task <see cref="Rendario.Applications.Common.Tasks.ITask"/> to update the current execution step
    /// </summary>
    public class UpdateExecutionStepActivityBuilder : ActivityBuilderBase
    {
        /// <summary>
        ///     Creates the task <see cref="ITask"/>
        /// </summary>
        /// <returns>The <see cref="ITask"/></returns>
        public override ITask BuildTask()
        {
            // This activity needs no base task, so BuildActivity ignores its argument.
            return null;
        }

        /// <summary>
        ///     Builds the activity <see cref="ITask"/>
        /// </summary>
        /// <param name="task">Base task to act upon</param>
        /// <returns>A <see cref="ITask"/> item</returns>
        public override ITask BuildActivity(ITask task)
        {
            // The cast requires TomoActivityData to implement ITomoSequencerData; any other data
            // type throws InvalidCastException here.
            return new UpdateExecutionStepActivity(((ITomoSequencerData) TomoActivityData).TiltSchemeParameters);
        }
    }
}
