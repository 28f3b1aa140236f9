/*
 * Turns a node's center, size and rotation into an integer bounding rectangle. It then measures
 * how far that rectangle runs past each image edge and shrinks it by those amounts so the result
 * lies inside the image. Callers chain GetBoundingBox, GetOffsets and
 * GetNodeBoundingBoxForCropping in that order. CorrectedNodeSize separately scales a node size by
 * SizeFactor.
 */
using System.Drawing;
using Applications.SciencesAppsShared.GridAtlas.Datamodel;
using Applications.SciencesAppsShared.Types.Helpers;
using Math = System.Math;
using System.Drawing.Printing;

namespace Applications.SciencesAppsShared.Tasks.Clustering.CroppingHelpers
{
    class CropDimensionsCalculator : ICropDimensionsCalculator
    {
        /// <summary>
        /// Fixed at 0.8, so CorrectedNodeSize turns a 100 by 50 size into 80 by 40.
        /// </summary>
        public float SizeFactor { get; } = 0.8f;
        private readonly IGeometricHelper geometricHelper = new GeometricHelper();

        public Rectangle GetBoundingBox(NodePosition node)
        {
            var rectangle = geometricHelper.GetOuterBoundingBox(node.Center, node.Size, node.Rotation);
            // Position and dimensions are rounded separately, so each integer value can differ
            // from the float box by up to half a pixel.
            return new Rectangle(ToInt(rectangle.X), ToInt(rectangle.Y), ToInt(rectangle.Width), ToInt(rectangle.Height));
        }

        /// <summary>
        /// Offsets are how far the box runs past each image edge, zero on sides that fit. Example:
        /// width 100, box Right 105 gives right offset 5.
        /// </summary>
        public Margins GetOffsets(Size imageSize, Rectangle nodeBoundingBox)
        {
            int offsetLeft = nodeBoundingBox.Left < 0 ? -nodeBoundingBox.Left : 0;
            int offsetTop = nodeBoundingBox.Top < 0 ? -nodeBoundingBox.Top : 0;
            // Right and Bottom are exclusive: a box ending exactly at Width fits.
            int offsetRight = nodeBoundingBox.Right > imageSize.Width ? nodeBoundingBox.Right - imageSize.Width : 0;
            int offsetBottom = nodeBoundingBox.Bottom > imageSize.Height ? nodeBoundingBox.Bottom - imageSize.Height : 0;

            return new Margins(offsetLeft, offsetRight, offsetTop, offsetBottom);
        }

        public Rectangle GetNodeBoundingBoxForCropping(Rectangle nodeBoundingBox, Margins offsets)
        {
            // Example: X -10, width 50, left offset 10 gives X 0, width 40, so the right edge
            // stays at 40.
            return new Rectangle(nodeBoundingBox.Left + offsets.Left,
                                                nodeBoundingBox.Top + offsets.Top,
                                                nodeBoundingBox.Width - offsets.Left - offsets.Right,
                                                nodeBoundingBox.Height - offsets.Top - offsets.Bottom);
        }

        private int ToInt(double d) 
        {
            // Math.Round rounds halves to even by default, so 2.5 becomes 2 and 3.5 becomes 4.
            return (int)Math.Round(d);
        }

        public SizeF CorrectedNodeSize(SizeF nodeSize)
        {
            return new SizeF(nodeSize.Width * SizeFactor, nodeSize.Height * SizeFactor);
        }
    }
}
