using System.Drawing;

namespace Rendario.Applications.Common.CalibrationsAccess
{
    /// <summary>
    /// Writes the image shift calibration.
    /// </summary>
    public interface IImageShiftCalibrationWrite
    {
        void WriteImageShiftCalibration(MicroscopeImagingContext context, SizeF shift);
    }
}
