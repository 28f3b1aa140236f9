using System;
using System.Windows;

namespace Applications.SciencesAppsShared.Types.Extensions
{
    /// <summary>
    /// Angle conversions and rotations of plane vectors.
    /// </summary>
    public static class AngleExtensions
    {
        /// <summary>
        /// The angle in radians of an angle given in degrees.
        /// </summary>
        public static double ToRadians(this double degrees)
        {
            return degrees * Math.PI / 180.0;
        }

        /// <summary>
        /// The vector turned counterclockwise by <paramref name="radians"/>.
        /// </summary>
        public static Vector Rotate(this Vector vector, double radians)
        {
            double cos = Math.Cos(radians);
            double sin = Math.Sin(radians);
            return new Vector(vector.X * cos - vector.Y * sin, vector.X * sin + vector.Y * cos);
        }

        public static System.Drawing.SizeF Rotate(this System.Drawing.SizeF vector, double radians)
        {
            double cos = Math.Cos(radians);
            double sin = Math.Sin(radians);
            return new System.Drawing.SizeF((float)(vector.Width * cos - vector.Height * sin), (float)(vector.Width * sin + vector.Height * cos));
        }
    }
}
