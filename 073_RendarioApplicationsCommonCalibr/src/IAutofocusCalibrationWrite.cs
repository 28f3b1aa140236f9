
namespace Rendario.Applications.Common.CalibrationsAccess
{
    /// <summary>
    /// Used to write Autofocus calibration data
    /// </summary>
    public interface IAutofocusCalibrationWrite
    {
        /// <summary>
        /// Writes out Eucentric calibration to Registry
        /// </summary>
        void WriteEucentricCorrectionCalibration(double z);

        /// <summary>
        /// Writes out AutoFocus calibration to Registry
        /// </summary>
        void WriteAutofocusCalibration(MicroscopeImagingContext context, double refShiftToDefocus, Matrix2x2 calibratedBeamTilt, Matrix2x2 refAstigmatismToCoils);
    }
}
