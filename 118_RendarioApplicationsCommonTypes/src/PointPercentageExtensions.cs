using System.Drawing;
using Rendario.Types;

namespace Rendario.Applications.Common.Types
{
    /// <summary>
    /// Extension methods that work on the <see cref="PointPercentage"/> type.
    /// </summary>
    public static class PointPercentageExtensions
    {
        /// <summary>
        /// Convert a <see cref="PointPercentage"/> to a <see cref="PointF"/>.
        /// </summary>
        /// <param name="point">The <see cref="PointPercentage"/>.</param>
        /// <returns>A <see cref="PointF"/>.</returns>
        public static PointF ToPointF(this PointPercentage point)
        {
            // RawValue is treated as a percentage, so 25 becomes 0.25; this is the inverse of
            // ToPointPercentage.
            return new PointF((float)(0.01 * point.X.RawValue), (float)(0.01 * point.Y.RawValue));
        }
    }
}
