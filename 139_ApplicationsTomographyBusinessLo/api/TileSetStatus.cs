// Added: the state of a tile set, written from its caller (the tile set header overlay).
namespace Applications.Tomography.BusinessLogic.TileSet
{
    public enum TileSetStatus
    {
        None,
        Active
    }
}
