using System;
using Rendario.SharedObjects;

namespace Rendario.Applications.Common.CalibrationsAccess
{
    /// <summary>
    /// Beam radius calibrations: the relation between the intensity setting and the beam radius.
    /// </summary>
    public interface IBeamRadiusCalibration
    {
        double GetIntensity(MicroscopeImagingContext context, double beamRadius, BeamRadiusCalibrationFocusMode focusMode);

        double GetBeamRadius(Optics context);

        double GetBeamRadius(MicroscopeImagingContext context, double intensity);

        double GetMaxReachableBeamRadius(MicroscopeImagingContext context, BeamRadiusCalibrationFocusMode focusMode);

        bool IsCalibrated(MicroscopeImagingContext context);

        DateTime GetCalibrationDate(MicroscopeImagingContext context);
    }
}
