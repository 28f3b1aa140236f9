// Added: the tile sets of an acquisition, written from their callers: the tile set being acquired.
using Applications.Tomography.BusinessLogic.TileSet;

namespace Applications.Tomography.Tasks.Data
{
    public interface ITileSetParameters
    {
        IQueuedTileSet CurrentItem { get; set; }
    }
}
