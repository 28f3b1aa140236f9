using System.Drawing;

namespace Rendario.Applications.Common.Types
{
    /// <summary>
    /// Extensions that targets <see cref="Point"/>
    /// </summary>
    public static class PointExtensions
    {
        /// <summary>
        /// Convert a <see cref="Point"/> into a <see cref="PointF"/>.
        /// </summary>
        /// <param name="point">The <see cref="Point"/>.</param>
        /// <returns>A <see cref="PointF"/>.</returns>
        public static PointF ToPointF(this Point point)
        {
            // Every int is widened to float without a check, and values above 2^24 may not keep
            // their exact value.
            return new PointF(point.X, point.Y);
        }
    }
}
