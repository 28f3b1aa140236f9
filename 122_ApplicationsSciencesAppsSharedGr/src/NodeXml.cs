using System.Drawing;
using System.Xml.Serialization;
using Applications.SciencesAppsShared.GridAtlas.Datamodel;
using Rendario.SharedObjects;

namespace Applications.SciencesAppsShared.GridAtlas.Persistence
{
    /// <summary>
    /// A node (grid square) of an atlas tile as it is kept in XML: its place on the atlas and on its
    /// tile (centre and size in pixels, rotation in radians), its stage positions and its category.
    /// </summary>
    public class NodeXml : INode
    {
        public int Id { get; set; }

        public float CenterX { get; set; }
        public float CenterY { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }
        public double Rotation { get; set; }

        public int TileId { get; set; }
        public float TileCenterX { get; set; }
        public float TileCenterY { get; set; }

        public StagePosition StagePosition { get; set; }

        public StagePosition AlignedStagePosition { get; set; }

        public int? CategoryId { get; set; }

        public bool IsRepresentative { get; set; }

        public double[] FeatureVector { get; set; }

        [XmlIgnore]
        public NodePosition PositionOnTheAtlas => new NodePosition(new PointF(CenterX, CenterY), new SizeF(Width, Height), Rotation);

        /// <summary>
        /// The node's place on its own tile; null for any other tile.
        /// </summary>
        public NodePosition? GetPositionOnTheTile(ITile tile) =>
            tile?.Id == TileId ? new NodePosition(new PointF(TileCenterX, TileCenterY), new SizeF(Width, Height), Rotation) : (NodePosition?)null;
    }
}
