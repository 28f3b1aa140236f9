/*
 * Declares a contract for saving beam radius calibration points per imaging context and reading
 * settings back.
 */
using Rendario.Drawing;
using System.Collections.Generic;

namespace Rendario.Applications.Common.CalibrationsAccess
{
    public interface IBeamRadiusCalibrationWrite
    {
        void Save(MicroscopeImagingContext context, List<PointD> calibrationPoints);

        /// <summary>
        /// Takes a context and returns one rather than a separate settings type.
        /// </summary>
        MicroscopeImagingContext GetCalibrationsSettings(MicroscopeImagingContext context);
    }
}
