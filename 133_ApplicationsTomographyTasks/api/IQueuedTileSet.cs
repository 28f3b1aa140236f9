// Added: written from its callers in this assembly.
namespace Applications.Tomography.BusinessLogic.TileSet
{
    public interface IQueuedTileSet
    {
    }
}
