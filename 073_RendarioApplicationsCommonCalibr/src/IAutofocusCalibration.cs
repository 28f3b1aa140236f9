using System;
using System.Drawing;

namespace Rendario.Applications.Common.CalibrationsAccess
{
    /// <summary>
    /// Provides access to autofocus calibration.
    /// <para>
    /// This is a 'supertask' for AS_AutoFunctions, providing all calibration data required for AutoFocus
    /// and AutoAstigmatism (it wraps the task 'AutoFocus' calibration values, and calibration values related
    /// to FocusEucentric).
    /// </para>
    /// </summary>
    public interface IAutofocusCalibration
    {
        /// <summary>
        /// Converts an astigmatism amount and angle into the stigmator offset that corrects it.
        /// </summary>
        /// <param name="context">The experiment context.</param>
        /// <param name="astigmatism">Astigmatism amount</param>
        /// <param name="astigmatismAngle">Astigmatism angle</param>
        /// <returns>The stigmator offset</returns>
        SizeF AstigmatismToStigmatorOffset(MicroscopeImagingContext context, double astigmatism, double astigmatismAngle);

        /// <summary>
        /// AutoFocus algorithm applies a defocus voltage to the coil, in our terminology beamTilt1.X,
        /// and measures the image shift caused.
        /// <para>
        /// Autofocus requires a scale factor (in volts/meter) to convert image shift (in meters) to an
        /// extra defocus voltage in beamTilt1.X. To calculate this scale factor, we apply a voltage to beamTilt1.X
        /// and measure the resultant image shift - the scale factor is then the ratio of these quantities.
        /// </para>
        /// </summary>
        /// <returns>The reference shift to defocus in Volts/Metre</returns>
        double ImageShiftToDefocus(MicroscopeImagingContext context, SizeF imageShift, out double angularError);

        /// <summary>
        /// AutoAstigmatism algorithm applies a defocus voltage to the beamTilt1, and a twice-defocus
        /// voltage to the beamTilt2 - measures the image shifts caused, and calculates the
        /// defocus and astigmatism from them.
        /// </summary>
        /// <param name="context">The experiment context.</param>
        /// <param name="imageShift1">Image shift measured for the first beam tilt setting</param>
        /// <param name="imageShift2">Image shift measured for the second beam tilt setting</param>
        /// <param name="defocus">Resulting defocus</param>
        /// <param name="astigmatism">Resulting astigmatism</param>
        /// <param name="astigmatismAngle">Resulting astigmatism angle</param>
        /// <param name="angularError">Resulting angular error</param>
        void ImageShiftToDefocusAndAstigmatism(MicroscopeImagingContext context, SizeF imageShift1, SizeF imageShift2,
            out double defocus, out double astigmatism, out double astigmatismAngle, out double angularError);

        /// <summary>
        /// Gets the two beam tilt vectors in the reference coordinate system where the Y axis is vertical in the
        /// display orientation.
        /// </summary>
        /// <param name="context">The experiment context.</param>
        /// <param name="beamTilt1">Vector for the first beam tilt setting</param>
        /// <param name="beamTilt2">Vector for the second beam tilt setting</param>
        void GetBeamTiltVectors(MicroscopeImagingContext context, out SizeF beamTilt1, out SizeF beamTilt2);

        /// <summary>
        /// Gets the beam tilt vector in the reference coordinate system where the Y axis is vertical in the
        /// display orientation.
        /// </summary>
        /// <param name="context">The experiment context.</param>
        /// <returns>Size</returns>
        SizeF GetBeamTiltVector(MicroscopeImagingContext context);

        /// <summary>
        /// Gets the default beam tilt step.
        /// </summary>
        double GetDefaultBeamTiltStep(MicroscopeImagingContext context);

        /// <summary>
        /// Gets the eucentric correct calibration factor in m/s (or m/V).
        /// </summary>
        /// <param name="context">The experiment context.</param>
        double GetEucentricCorrectionCalibration(MicroscopeImagingContext context);

        /// <summary>
        /// SetTask.FocusEucentric is a low-level Tecnai task that forces the stage axial z axis
        /// to be in focus (within a small error, depending on the magnification) while the 
        /// stage is tilted.
        /// </summary>
        /// <returns>The Z-calibration in metres per second per volt</returns>
        double GetEucentricCorrectionCalibration();

        /// <summary>
        /// Determines if a given autofocus calibration has already been acquired and a valid calibration exists.
        /// </summary>
        /// <param name="context">The <see cref="MicroscopeImagingContext"/> for the current optical configuration.</param>
        /// <returns>True if a calibration already exists; otherwise False.</returns>
        bool IsCalibrated(MicroscopeImagingContext context);

        /// <summary>
        /// Determines if a given autofocus calibration has already been acquired and a valid calibration exists.
        /// </summary>
        /// <param name="context">The <see cref="MicroscopeImagingContext"/> for the current optical configuration.</param>
        /// <param name="calibrationType">Autofocus calibration type</param>
        /// <returns>True if a calibration already exists; otherwise False.</returns>
        bool IsCalibrated(MicroscopeImagingContext context, AutoFocusCalibrationType calibrationType);

        /// <summary>
        /// Gets date and time of calibration creation
        /// </summary>
        /// <param name="context">An <see cref="MicroscopeImagingContext"/> object.</param>
        /// <param name="calibrationType">Autofocus calibration type</param>
        /// <returns>A <see cref="DateTime"/> object containing the calibration time.</returns>
        DateTime GetCalibrationDate(MicroscopeImagingContext context, AutoFocusCalibrationType calibrationType);
    }
}
