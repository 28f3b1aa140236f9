using System;
using System.Drawing;
using Rendario.Drawing;
using Rendario.Types;

namespace Rendario.Applications.Common.Types
{
    /// <summary>
    /// Class with extension methods for <see cref="PointF"/>.
    /// </summary>
    public static class PointFExtensions
    {
        /// <summary>
        /// Subtract a <see cref="PointF"/> from a <see cref="PointF"/>.
        /// </summary>
        /// <param name="point">The initial point.</param>
        /// <param name="secondPoint">The point to be subtracted.</param>
        /// <returns>A <see cref="PointF"/> resulting from the subtraction.</returns>
        public static PointF Subtract(this PointF point, PointF secondPoint)
        {
            // The result is the offset from secondPoint to point, taken per axis.
            return new PointF(point.X - secondPoint.X, point.Y - secondPoint.Y);
        }

        /// <summary>
        /// Subtract a <see cref="Point"/> from a <see cref="PointF"/>.
        /// </summary>
        /// <param name="point">The initial point.</param>
        /// <param name="secondPoint">The point to be subtracted.</param>
        /// <returns>A <see cref="PointF"/> resulting from the subtraction.</returns>
        public static PointF Subtract(this PointF point, Point secondPoint)
        {
            return new PointF(point.X - secondPoint.X, point.Y - secondPoint.Y);
        }

        /// <summary>
        /// Subtract a <see cref="PointD"/> from a <see cref="PointF"/>.
        /// </summary>
        /// <param name="point">The initial point.</param>
        /// <param name="secondPoint">The point to be subtracted.</param>
        /// <returns>A <see cref="PointF"/> resulting from the subtraction.</returns>
        public static PointF Subtract(this PointF point, PointD secondPoint)
        {
            // The double coordinates are narrowed to float before subtracting, so the arithmetic
            // is done in float precision.
            return new PointF(point.X - Convert.ToSingle(secondPoint.X), point.Y - Convert.ToSingle(secondPoint.Y));
        }

        /// <summary>
        /// Convert a <see cref="PointF"/> that represents a percentage to a <see cref="PointPercentage"/>.
        /// </summary>
        /// <param name="point">The point in percentage coordinates.</param>
        /// <returns>A <see cref="PointPercentage"/>.</returns>
        public static PointPercentage ToPointPercentage(this PointF point)
        {
            // The input is a fraction where 1.0 means 100 percent, so (0.25, 0.5) becomes (25,
            // 50).
            return new PointPercentage(point.X * 100.0, point.Y * 100.0);
        }

        /// <summary>
        /// Convert a <see cref="PointF"/> that represents a percentage to a <see cref="PointPercentage"/>.
        /// </summary>
        /// <param name="point">The point in percentage coordinates.</param>
        /// <param name="precisionDigits">The number of precision digits to round to.</param>
        /// <returns>A <see cref="PointPercentage"/>.</returns>
        public static PointPercentage ToPointPercentage(this PointF point, int precisionDigits)
        {
            // Rounding happens after scaling to percent, and midpoints round away from zero:
            // 0.123455 with 3 digits gives 12.346.
            return new PointPercentage(Math.Round(point.X * 100.0, precisionDigits, MidpointRounding.AwayFromZero),
                Math.Round(point.Y * 100.0, precisionDigits, MidpointRounding.AwayFromZero));
        }
    }
}
