// Added: a tile set as its header overlay shows it, written from that control.
using Applications.Tomography.BusinessLogic.TileSet;

namespace Applications.Tomography.UserInterfaceWpf.Models.TileSet
{
    public interface ITileSetDataModel
    {
        TileSetStatus Status { get; }
    }
}
