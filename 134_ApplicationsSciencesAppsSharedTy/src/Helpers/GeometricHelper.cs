/*
 * Computes bounding boxes, point containment and overlap for rectangles turned about their
 * centres, with angles in radians. Each RectangleF overload turns the rectangle into a centre and
 * size through Center and forwards to the centre-based overload, so the math for each operation
 * lives in one place. GetRotatedPoint does the core work: the containment test rotates the point
 * back into the rectangle's frame, and GetCorners rotates and places the four corners that the
 * overlap test projects. The class keeps no state between calls.
 */
using System;
using System.Drawing;
using System.Linq;

namespace Applications.SciencesAppsShared.Types.Helpers
{
    /// <summary>
    /// 2D geometry for rectangles rotated about their centre; angles are in radians.
    /// </summary>
    public class GeometricHelper : IGeometricHelper
    {
        public bool DoRotatedRectanglesIntersect(RectangleF rect1, double angle1, RectangleF rect2, double angle2)
        {
            return DoRotatedRectanglesIntersect(Center(rect1), rect1.Size, angle1, Center(rect2), rect2.Size, angle2);
        }

        public bool DoRotatedRectanglesIntersect(PointF center1, SizeF size1, double angle1, PointF center2, SizeF size2, double angle2)
        {
            // Separating axis test: the rectangles are apart when their projections on one of the four edge normals don't overlap.
            PointF[] corners1 = GetCorners(center1, size1, angle1);
            PointF[] corners2 = GetCorners(center2, size2, angle2);
            // Only the two rectangles' own angles are needed, because a rectangle has just two
            // edge directions. These four normals are therefore every axis that could separate a
            // pair of rectangles.
            foreach (double angle in new[] { angle1, angle2 })
            {
                // These are the unit vector along the angle and its perpendicular; for example,
                // angle 0 gives (1,0) and (0,1), the plain x and y axes.
                foreach (var axis in new[] { new PointF((float)Math.Cos(angle), (float)Math.Sin(angle)), new PointF((float)-Math.Sin(angle), (float)Math.Cos(angle)) })
                {
                    // Each shadow on the axis runs from the smallest to the largest of the four
                    // corner projections, and the products are summed in double.
                    double[] p1 = corners1.Select(c => (double)c.X * axis.X + (double)c.Y * axis.Y).ToArray();
                    double[] p2 = corners2.Select(c => (double)c.X * axis.X + (double)c.Y * axis.Y).ToArray();
                    // The comparison is strict, so rectangles whose edges just touch count as
                    // intersecting.
                    if (p1.Max() < p2.Min() || p2.Max() < p1.Min())
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        public SizeF GetBoundingBoxSize(SizeF size, double rotation)
        {
            // The absolute values keep both sides positive in every quadrant. For a 4 by 2
            // rectangle, 90 degrees gives cos 0 and sin 1, so a 2 by 4 box; 45 degrees gives about
            // 4.24 by 4.24.
            double cos = Math.Abs(Math.Cos(rotation));
            double sin = Math.Abs(Math.Sin(rotation));
            return new SizeF((float)(size.Width * cos + size.Height * sin), (float)(size.Width * sin + size.Height * cos));
        }

        public SizeF GetBoundingBoxSize(RectangleF rect, double rotation)
        {
            return GetBoundingBoxSize(rect.Size, rotation);
        }

        public SizeF GetBoundingBoxSize(float size, double rotation)
        {
            return GetBoundingBoxSize(new SizeF(size, size), rotation);
        }

        public RectangleF GetOuterBoundingBox(RectangleF rect, double rotation)
        {
            return GetOuterBoundingBox(Center(rect), rect.Size, rotation);
        }

        public RectangleF GetOuterBoundingBox(PointF center, SizeF size, double rotation)
        {
            SizeF box = GetBoundingBoxSize(size, rotation);
            // The box is centred on the same point as the rotated rectangle.
            return new RectangleF(center.X - box.Width / 2, center.Y - box.Height / 2, box.Width, box.Height);
        }

        public PointF GetRotatedPoint(PointF point, double angle)
        {
            return GetRotatedPoint(point, angle, 0, 0);
        }

        public PointF GetRotatedPoint(PointF point, double angle, PointF center)
        {
            return GetRotatedPoint(point, angle, center.X, center.Y);
        }

        public PointF GetRotatedPoint(PointF point, double angle, float cx, float cy)
        {
            // Positive angles turn from +x towards +y, which is clockwise on a screen where y
            // points down; for example, (1,0) about the origin by pi/2 gives (0,1).
            double cos = Math.Cos(angle);
            double sin = Math.Sin(angle);
            double dx = point.X - cx;
            double dy = point.Y - cy;
            return new PointF((float)(cx + dx * cos - dy * sin), (float)(cy + dx * sin + dy * cos));
        }

        public bool IsPointInRotatedRect(PointF point, RectangleF rect, double angle)
        {
            return IsPointInRotatedRect(point, Center(rect), rect.Size, angle);
        }

        public bool IsPointInRotatedRect(PointF point, PointF rectangleCenter, SizeF rectangleSize, double angle)
        {
            // Rotating the point by -angle about the centre puts it in the rectangle's unrotated
            // frame, where an axis-aligned check is enough. The <= makes points on an edge count
            // as inside.
            PointF local = GetRotatedPoint(point, -angle, rectangleCenter);
            return Math.Abs(local.X - rectangleCenter.X) <= rectangleSize.Width / 2 && Math.Abs(local.Y - rectangleCenter.Y) <= rectangleSize.Height / 2;
        }

        public PointF GetTranslatedPoint(PointF point, PointF vector)
        {
            return GetTranslatedPoint(point, vector.X, vector.Y);
        }

        public PointF GetTranslatedPoint(PointF point, float dx, float dy)
        {
            return new PointF(point.X + dx, point.Y + dy);
        }

        private static PointF Center(RectangleF rect)
        {
            return new PointF(rect.X + rect.Width / 2, rect.Y + rect.Height / 2);
        }

        private PointF[] GetCorners(PointF center, SizeF size, double angle)
        {
            // The corners are built around the origin, rotated there, and only then moved to the
            // centre. Rotating after moving them would swing them around the origin instead.
            float w = size.Width / 2, h = size.Height / 2;
            return new[] { new PointF(-w, -h), new PointF(w, -h), new PointF(w, h), new PointF(-w, h) }
                .Select(c => GetTranslatedPoint(GetRotatedPoint(c, angle), center))
                .ToArray();
        }
    }
}
