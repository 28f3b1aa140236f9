/*
 * Holds one camera's measured dose rate, both per pixel per second and as a physical rate derived
 * from the pixel size. The constructor computes the physical rate once, and all three values are
 * read-only afterwards.
 */
using Applications.SciencesAppsShared.Types.Helpers;
using System.Drawing;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models
{
    public class MeasuredDoseRateValue
    {
        public MeasuredDoseRateValue(string cameraName, double measuredDosePerPixelPerSecond, SizeF pixelSize)
        {
            CameraName = cameraName;
            MeasuredDosePerPixelPerSecond = measuredDosePerPixelPerSecond;
            // An empty SizeF, meaning width and height are both zero, gives a physical rate of 0
            // instead of calling the conversion helper.
            var measuredDosePerAngstromSquarePerSecond = pixelSize.IsEmpty
                ? 0
                : FractionationHelpers.ConvertToPhysicalDoseRate(measuredDosePerPixelPerSecond, pixelSize);
            MeasuredDosePerAngstromSquarePerSecond = measuredDosePerAngstromSquarePerSecond;
        }

        public string CameraName { get; }

        public double MeasuredDosePerPixelPerSecond { get; }

        public double MeasuredDosePerAngstromSquarePerSecond { get; }
    }
}
