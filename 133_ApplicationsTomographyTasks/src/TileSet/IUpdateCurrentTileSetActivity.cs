/*
 * Write-only activity contract that receives a queued tile set.
 */
using Rendario.Applications.Common.Tasks;
using Applications.Tomography.BusinessLogic.TileSet;

namespace Applications.Tomography.Tasks.TileSet
{
    public interface IUpdateCurrentTileSetActivity : ITask
    {
        IQueuedTileSet QueuedTileSet { set; }
    }
}
