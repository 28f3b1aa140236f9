using System.Drawing;
using System.Drawing.Printing;

namespace Applications.SciencesAppsShared.GridAtlas.Tasks.Clustering.CroppingHelpers
{
    /// <summary>
    /// One grid square to crop: its box on the tile, how far the box runs past the tile, and its basic properties.
    /// </summary>
    public interface IGridsquareToBeCropped
    {
        Rectangle BoundingBox { get; }

        Margins Offsets { get; }

        GridsquareBasicProperties BasicProperties { get; }

        int NodeId { get; }

        int TileId { get; }
    }
}
