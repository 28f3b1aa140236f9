using System.Windows;

namespace Applications.EpuD.GeneralTem.UserInterface.Utilities
{
    public interface IDiffractionUnitConverter
    {
        /// <summary>Scales a point by the pixel size.</summary>
        Point ToPointInPixel(Point point, double pixelSize);

        /// <summary>Turns a reciprocal-space length (1/m) into the real-space distance in ångström.</summary>
        double ToAngstrom(double valueInReciprocalMeter);
    }
}
