/*
 * Declares the STEM focus calibration lookup for an imaging context, with a flag that chooses
 * intensity-based focus, plus the calibrated status and the calibration date.
 */
using System;

namespace Rendario.Applications.Common.CalibrationsAccess
{
    /// <summary>
    /// The STEM focus calibration.
    /// </summary>
    public interface IStemFocusCalibration
    {
        IStemFocusCalibrationData GetStemFocusCalibration(MicroscopeImagingContext context, bool useIntensityToFocus);

        bool IsCalibrated(MicroscopeImagingContext context);

        DateTime GetCalibrationDate(MicroscopeImagingContext context);
    }
}
