using System;
using System.Drawing;
using Rendario.Types;

namespace Rendario.Applications.Common.Types
{
    /// <summary>
    /// Class with extension methods for <see cref="PointLength" />.
    /// </summary>
    public static class PointLengthExtension
    {
        /// <summary>
        ///     Conversts a <see cref="PointLength" /> from physical units to the corresponding pixel location.
        /// </summary>
        /// <param name="position">The position in physical units.</param>
        /// <param name="pixelSize">The size of a pixel.</param>
        /// <param name="resolution">The resolution in pixels.</param>
        /// <returns>A point describing the <see cref="PointF" /> in pixel coordinates.</returns>
        public static PointF ToPixelLocation(this PointLength position, SizeF pixelSize, SizeF resolution)
        {
            // Both size checks run before any division, so a zero pixel size never leads to an
            // infinite result.
            if (pixelSize.Width <= 0 || pixelSize.Height <= 0)
            {
                throw new ArgumentException("PixelSize must have a width and height greater than zero", "pixelSize");
            }
            if (resolution.Width <= 0 || resolution.Height <= 0)
            {
                throw new ArgumentException("Resolution must have a width and height greater than zero", "resolution");
            }
            // The physical position is measured from the image centre in meters, and pixelSize has
            // to be in meters per pixel too.
            double x = position.X.GetValue(LinearUnit.Meters)/pixelSize.Width;
            double y = position.Y.GetValue(LinearUnit.Meters)/pixelSize.Height;
            // Moves the origin from the centre to the left edge: x = 0 at width 1024 gives pixel
            // 512.
            x += resolution.Width/2.0;
            // Y is flipped because physical Y points up and pixel Y points down: y = +10 pixels at
            // height 1024 gives 502.
            y = resolution.Height/2.0 - y;
            return new PointF((float) x, (float) y);
        }
    }
}
