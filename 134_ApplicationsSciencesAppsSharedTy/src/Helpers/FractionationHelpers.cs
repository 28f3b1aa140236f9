using System.Drawing;
using Rendario.Applications.Common.CalibrationsAccess;
using Rendario.SharedObjects;

namespace Applications.SciencesAppsShared.Types.Helpers
{
    /// <summary>
    /// Pixel sizes and dose rates of the fractionating cameras' exposures.
    /// </summary>
    public static class FractionationHelpers
    {
        private const double AngstromPerMeter = 1e10;

        /// <summary>
        /// The physical size, in metres, of a camera pixel on the specimen for the optics and the acquisition's camera.
        /// </summary>
        public static SizeF GetPixelSize(ICalibrationService calibrationService, Optics optics, Acquisition acquisition)
        {
            var context = MicroscopeImagingContext.GetContext(optics, acquisition);
            return calibrationService.CameraCalibration.GetPhysicalPixelSize(context);
        }

        /// <summary>
        /// Turns a dose rate per pixel into one per square ångström, for a pixel size in metres.
        /// </summary>
        public static double ConvertToPhysicalDoseRate(double dosePerPixelPerSecond, SizeF pixelSize)
        {
            return dosePerPixelPerSecond / (pixelSize.Width * AngstromPerMeter * (pixelSize.Height * AngstromPerMeter));
        }
    }
}
