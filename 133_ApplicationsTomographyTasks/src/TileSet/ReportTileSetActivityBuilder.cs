using Rendario.Applications.Common.Tasks;
using Rendario.Applications.Common.Types;

namespace Applications.Tomography.Tasks.TileSet
{
    /// <summary>
    ///     A builder for a task <see cref="Rendario.Applications.Common.Tasks.ITask"/> to report the start and end of the
    ///     tile set
    /// </summary>
    public class ReportTileSetActivityBuilder : ActivityBuilderBase
    {
        /// <summary>
        ///     Creates the task <see cref="ITask"/>
        /// </summary>
        /// <returns>The <see cref="ITask"/></returns>
        public override ITask BuildTask()
        {
            // No base task is built; reporting needs only data and services.
            return null;
        }

        /// <summary>
        ///     Builds the activity <see cref="ITask"/>
        /// </summary>
        /// <param name="task">Base task to act upon</param>
        /// <returns>A <see cref="ITask"/> item</returns>
        public override ITask BuildActivity(ITask task)
        {
            // Status updates and health monitor events are used to report the start and end of the
            // tile set.
            return new ReportTileSetActivity(
                TomoActivityData, 
                TomoActivityServices.StatusUpdateService,
                TomoActivityServices.HealthMonitorTomographyEvents);
        }
    }
}
