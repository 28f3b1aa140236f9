/*
 * Turns a node's center, size and rotation into an integer bounding box, measures how far that box
 * sticks out past each image edge, and shrinks it by those amounts so a crop stays inside the
 * image. GetBoundingBox feeds GetOffsets, and both results feed GetNodeBoundingBoxForCropping,
 * while CorrectedNodeSize scales a node size down by SizeFactor.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using Applications.SciencesAppsShared.GridAtlas.Datamodel;
using Applications.SciencesAppsShared.Types;
using Applications.SciencesAppsShared.Types.Helpers;

namespace Applications.SciencesAppsShared.GridAtlas.Tasks.Clustering.CroppingHelpers
{
    internal class CropDimensionsCalculator : ICropDimensionsCalculator
    {
        private readonly IGeometricHelper geometricHelper = new GeometricHelper();
        /// <summary>
        /// Multiplier used by CorrectedNodeSize, so a 100 x 50 node becomes 80 x 40.
        /// </summary>
        public float SizeFactor { get; } = 0.8f; // almost crop the hole; to ensure a shakes dimension issue doesn't make cropping fail

        public Rectangle GetBoundingBox(NodePosition node)
        {
            // if size is enlarged during rotation, adapt software; Assumes rotation independent stage stop moves
            RectangleF outerBoundingBox = geometricHelper.GetOuterBoundingBox(node.Center, node.Size, node.Rotation);
            // Each component is rounded on its own with Math.Round, which rounds halves to even,
            // so the right edge is not always the rounded right edge of the float box.
            Rectangle nodeBoundingBox = new Rectangle(ToInt(outerBoundingBox.X), ToInt(outerBoundingBox.Y), ToInt(outerBoundingBox.Width), ToInt(outerBoundingBox.Height));
            return nodeBoundingBox;
        }

        public Margins GetOffsets(Size imageSize, Rectangle nodeBoundingBox)
        {
            int leftOffset = nodeBoundingBox.Left < 0 ? -nodeBoundingBox.Left : 0;
            int topOffset = nodeBoundingBox.Top < 0 ? -nodeBoundingBox.Top : 0;
            // Right and Bottom are exclusive, yet a box ending exactly at the image edge still
            // gets 1; for width 100 and a box at X 90 with width 20, Right is 110, the offset is
            // 11 and columns 90 to 98 remain.
            int rightOffset = nodeBoundingBox.Right >= imageSize.Width ? (nodeBoundingBox.Right - imageSize.Width + 1) : 0;
            int bottomOffset = nodeBoundingBox.Bottom >= imageSize.Height ? (nodeBoundingBox.Bottom - imageSize.Height + 1) : 0;
            // Margins takes left, right, top, bottom in that order, which differs from the order
            // the offsets are computed above.
            return new Margins(leftOffset, rightOffset, topOffset, bottomOffset);
        }

        public Rectangle GetNodeBoundingBoxForCropping(Rectangle nodeBoundingBox, Margins offsets)
        {
            // Moves the left and top edges inward and subtracts both side offsets from width and
            // height, so only the part of the box inside the image is kept.
            return new Rectangle(
                nodeBoundingBox.Left + offsets.Left,
                nodeBoundingBox.Top + offsets.Top,
                nodeBoundingBox.Width - offsets.Left - offsets.Right,
                nodeBoundingBox.Height - offsets.Top - offsets.Bottom);
        }

        private int ToInt(double d)
        {
            return (int)Math.Round(d);
        }

        public SizeF CorrectedNodeSize(SizeF nodeSize)
        {
            return new SizeF(nodeSize.Width * SizeFactor, nodeSize.Height * SizeFactor);
        }
    }
}
