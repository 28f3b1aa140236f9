using System.Drawing;

namespace Applications.SciencesAppsShared.GridAtlas.Datamodel
{
    /// <summary>
    /// Where a grid node lies in an image: its centre and size in pixels and its rotation in radians.
    /// </summary>
    public struct NodePosition
    {
        public NodePosition(PointF center, SizeF size, double rotation)
        {
            Center = center;
            Size = size;
            Rotation = rotation;
        }

        public PointF Center { get; }

        public SizeF Size { get; }

        public double Rotation { get; }
    }
}
