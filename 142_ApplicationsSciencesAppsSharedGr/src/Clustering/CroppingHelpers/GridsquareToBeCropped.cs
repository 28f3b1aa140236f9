/*
 * Holds the data needed to crop one grid square: its bounding box, edge offsets, tile id and basic
 * properties. NodeId reads through to the basic properties built from id, rotation and size.
 */
using System.Drawing;
using System.Drawing.Printing;

namespace Applications.SciencesAppsShared.GridAtlas.Tasks.Clustering.CroppingHelpers
{
    internal class GridsquareToBeCropped : IGridsquareToBeCropped
    {
        public GridsquareToBeCropped(int id, Rectangle boundingBox, Margins offsets, SizeF nodeSize, double nodeRotation, int tileId)
        {
            this.BoundingBox = boundingBox;
            this.Offsets = offsets;
            this.TileId = tileId;
            BasicProperties = new GridsquareBasicProperties(id, nodeRotation, nodeSize);
        }

        public Rectangle BoundingBox { get; }
        public Margins Offsets { get; }
        public GridsquareBasicProperties BasicProperties { get; }
        public int NodeId => BasicProperties.NodeId;
        public int TileId { get; }
    }
}
