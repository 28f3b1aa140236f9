/*
 * Offers 2D geometry on System.Drawing types for rectangles and points that may be rotated:
 * intersection and containment tests, bounding boxes of rotated shapes, and rotating or
 * translating points. Several operations have overloads that take the same rectangle either as a
 * RectangleF or as a center and a size.
 */
using System.Drawing;

namespace Applications.SciencesAppsShared.Types.Helpers
{
    public interface IGeometricHelper
    {
        bool DoRotatedRectanglesIntersect(RectangleF rect1, double angle1, RectangleF rect2, double angle2);
        bool DoRotatedRectanglesIntersect(PointF center1, SizeF size1, double angle1, PointF center2, SizeF size2, double angle2);
        SizeF GetBoundingBoxSize(SizeF size, double rotation);
        SizeF GetBoundingBoxSize(RectangleF rect, double rotation);
        SizeF GetBoundingBoxSize(float size, double rotation);

        RectangleF GetOuterBoundingBox(RectangleF rect, double rotation);
        RectangleF GetOuterBoundingBox(PointF center, SizeF size, double rotation);
        /// <summary>
        /// Later overloads take the rotation center either as a point or as separate x and y
        /// coordinates.
        /// </summary>
        PointF GetRotatedPoint(PointF point, double angle);
        PointF GetRotatedPoint(PointF point, double angle, PointF center);
        PointF GetRotatedPoint(PointF point, double angle, float cx, float cy);
        bool IsPointInRotatedRect(PointF point, RectangleF rect, double angle);
        bool IsPointInRotatedRect(PointF point, PointF rectangleCenter, SizeF rectangleSize, double angle);
        /// <summary>
        /// The vector is added as an offset; the next overload takes the offset as separate dx and
        /// dy values.
        /// </summary>
        PointF GetTranslatedPoint(PointF point, PointF vector);
        PointF GetTranslatedPoint(PointF point, float dx, float dy);
    }
}
