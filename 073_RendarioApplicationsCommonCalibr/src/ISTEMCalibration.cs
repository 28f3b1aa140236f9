using System;
using System.Drawing;

namespace Rendario.Applications.Common.CalibrationsAccess
{
    /// <summary>
    /// STEM calibrations: the actual magnification and the beam shift to image shift conversion.
    /// </summary>
    public interface ISTEMCalibration
    {
        double GetActualMagnification();

        bool IsCalibrated(MicroscopeImagingContext context);

        SizeF ConvertBeamShiftToImageShift(MicroscopeImagingContext context, SizeF beamShiftVector);

        bool IsCertified(MicroscopeImagingContext context);

        DateTime GetCalibrationDate(MicroscopeImagingContext context);
    }
}
