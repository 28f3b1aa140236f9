using Applications.Tomography.BusinessLogic.ExecutionStatisticsDb;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;
using Rendario.Applications.Common.Types;
using Microsoft.Practices.Unity;

namespace Applications.Tomography.Tasks.TimeAnalysis
{
    /// <summary>
    /// Creates a new <see cref="SaveRecipeStatisticsActivity"/>.
    /// </summary>
    public class SaveRecipeStatisticsActivityBuilder : ActivityBuilderBase
    {
        /// <summary>
        ///     Creates the task <see cref="ITask"/>
        /// </summary>
        /// <returns>The <see cref="ITask"/></returns>
        public override ITask BuildTask()
        {
            // No base task is built; the statistics activity is created directly in BuildActivity.
            return null;
        }

        /// <summary>
        ///     Builds the activity <see cref="ITask"/>
        /// </summary>
        /// <param name="task">Base task to act upon</param>
        /// <returns>A <see cref="ITask"/> item</returns>
        public override ITask BuildActivity(ITask task)
        {
            // The status service and the statistics database context factory are resolved from the
            // container each time an activity is built.
            return new SaveRecipeStatisticsActivity(TomoActivityData,
                ServiceProvider.Resolve<IStatusUpdateService>(),
                ServiceProvider.Resolve<IExecutionStatisticsDbContextFactory>());
        }
    }
}
