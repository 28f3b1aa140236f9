/*
 * Describes a cropped grid square by its image and mask, plus the tile and node identifiers it
 * came from.
 */
using Rendario.Imaging;

namespace Applications.SciencesAppsShared.Types.GridSquareClustering
{
    public interface IGridSquareCropped
    {
        RawImage Image { get; }
        RawImage Mask { get; }
        int TileId { get; }
        int NodeId { get; }
    }
}
