using System;
using System.Drawing;

namespace Rendario.Applications.Common.Types
{
    /// <summary>
    /// Class with extension methods for <see cref="RectangleF"/>
    /// </summary>
    public static class RectangleFExtensions
    {
        /// <summary>
        /// Converts a <see cref="RectangleF"/> to a <see cref="Rectangle"/>, rounding each edge
        /// to the nearest integer.
        /// </summary>
        /// <param name="rectangle">The <see cref="RectangleF"/>.</param>
        /// <returns>A <see cref="Rectangle"/>.</returns>
        public static Rectangle ToRectangle(this RectangleF rectangle)
        {
            // Convert.ToInt32 rounds each edge half to even, so 2.5 becomes 2 and 3.5 becomes 4,
            // and the width comes from the rounded edges rather than the rounded size.
            return Rectangle.FromLTRB(Convert.ToInt32(rectangle.Left), Convert.ToInt32(rectangle.Top),
                Convert.ToInt32(rectangle.Right), Convert.ToInt32(rectangle.Bottom));
        }
    }
}
