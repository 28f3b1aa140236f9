using Rendario.Imaging;

namespace Applications.SciencesAppsShared.Types.GridSquareClustering
{
    /// <summary>
    /// A grid square cut out of its tile image, with its mask.
    /// </summary>
    public class GridSquareCropped : IGridSquareCropped
    {
        public GridSquareCropped(RawImage image, RawImage mask, int tileId, int nodeId)
        {
            Image = image;
            Mask = mask;
            TileId = tileId;
            NodeId = nodeId;
        }

        public RawImage Image { get; }
        public RawImage Mask { get; }
        public int TileId { get; }
        public int NodeId { get; }
    }
}
