using Applications.Tomography.Tasks.Data;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks.TileSet
{
    /// <summary>
    ///     A builder for a task <see cref="Rendario.Applications.Common.Tasks.ITask"/> to update the current tileset
    /// </summary>
    public class UpdateCurrentTileSetActivityBuilder : ActivityBuilderBase
    {
        /// <summary>
        ///     Creates the task <see cref="ITask"/>
        /// </summary>
        /// <returns>The <see cref="ITask"/></returns>
        public override ITask BuildTask()
        {
            // No base task is built; the queued tile set is assigned to the activity after it is
            // built.
            return null;
        }

        /// <summary>
        ///     Builds the activity <see cref="ITask"/>
        /// </summary>
        /// <param name="task">Base task to act upon</param>
        /// <returns>A <see cref="ITask"/> item</returns>
        public override ITask BuildActivity(ITask task)
        {
            // QueuedTileSet stays unset until the caller assigns it.
            return new UpdateCurrentTileSetActivity(TomoActivityData);
        }
    }
}
