using System.Drawing;
using Rendario.Drawing;

namespace Rendario.Applications.Common.Types
{
    /// <summary>
    /// Class with extension methods for <see cref="PointD"/>.
    /// </summary>
    public static class PointDExtensions
    {
        /// <summary>
        /// Convert a <see cref="PointD"/> into a <see cref="SizeF"/>.
        /// </summary>
        /// <param name="point">The point.</param>
        /// <returns>A size representing the point.</returns>
        public static SizeF ToSizeF(this PointD point)
        {
            // The cast narrows double to float, so large or very precise coordinates lose
            // precision, and the point's X and Y become Width and Height.
            return new SizeF((float)point.X, (float)point.Y);
        }

        /// <summary>
        /// Convert a <see cref="PointD"/> into a <see cref="PointF"/>.
        /// </summary>
        /// <param name="point">The point.</param>
        /// <returns>A point that represents the point.</returns>
        public static PointF ToPointF(this PointD point)
        {
            // Convert.ToSingle narrows double to float, so precision is lost in the same way as a
            // plain cast.
            return new PointF(System.Convert.ToSingle(point.X), System.Convert.ToSingle(point.Y));
        }

        /// <summary>
        /// Multiply a <see cref="PointD"/> by a scalar.
        /// </summary>
        /// <param name="point">The point.</param>
        /// <param name="scalar">The scalar.</param>
        /// <returns>The scaled point.</returns>
        public static PointD Multiply(this PointD point, double scalar)
        {
            // Both axes get the same scalar, so a negative scalar mirrors the point through the
            // origin.
            return new PointD(point.X * scalar, point.Y * scalar);
        }
    }
}
