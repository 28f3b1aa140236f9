using Point = System.Drawing.Point;
using System.Windows;

namespace Applications.SciencesAppsShared.Types.Extensions
{
    /// <summary>
    /// Converts sizes between binned pixels, as a camera reads them out, and unbinned pixels.
    /// </summary>
    public static class BinningHelper
    {
        /// <summary>
        /// The size in binned pixels of a size given in unbinned pixels.
        /// </summary>
        public static Vector ApplyBinning(this Vector vector, Point binning)
        {
            return new Vector(vector.X / binning.X, vector.Y / binning.Y);
        }

        /// <summary>
        /// The size in unbinned pixels of a size given in binned pixels.
        /// </summary>
        public static Vector RevertBinning(this Vector vector, Point binning)
        {
            return new Vector(vector.X * binning.X, vector.Y * binning.Y);
        }

        /// <summary>
        /// The size in binned pixels of a size given in unbinned pixels.
        /// </summary>
        public static System.Drawing.SizeF ApplyBinning(System.Drawing.SizeF size, Point binning)
        {
            return new System.Drawing.SizeF(size.Width / binning.X, size.Height / binning.Y);
        }

        /// <summary>
        /// The size in unbinned pixels of a size given in binned pixels.
        /// </summary>
        public static System.Drawing.SizeF RevertBinning(System.Drawing.SizeF size, Point binning)
        {
            return new System.Drawing.SizeF(size.Width * binning.X, size.Height * binning.Y);
        }
    }
}
