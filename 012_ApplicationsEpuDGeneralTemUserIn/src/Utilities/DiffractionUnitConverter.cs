/*
 * Converts diffraction measurements by scaling point coordinates with a pixel size and by turning
 * reciprocal meters into angstroms.
 */
using System.Windows;

namespace Applications.EpuD.GeneralTem.UserInterface.Utilities
{
    public class DiffractionUnitConverter : IDiffractionUnitConverter
    {
        /// <inheritdoc/>
        public Point ToPointInPixel(Point point, double pixelSize)
        {
            return new Point(point.X * pixelSize, point.Y * pixelSize);
        }

        /// <inheritdoc/>
        public double ToAngstrom(double valueInReciprocalMeter)
        {
            // The reciprocal gives meters and 1e10 turns them into angstroms: 2e9 per meter
            // becomes 5e-10 m, or 5 angstroms.
            return (1 / valueInReciprocalMeter) * 1e+10;
        }
    }
}
