using System;
using System.Configuration;
using System.Drawing;
using System.Runtime.InteropServices;
using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Types;
using Rendario.Drawing;
using Microsoft.Win32;

namespace Rendario.Applications.Common.CalibrationsAccess
{
    /// <summary>
    /// This class gives access to the autofocus calibrations
    /// </summary>
    internal sealed class AutofocusCalibration : IAutofocusCalibrationWrite, IAutofocusCalibration
    {
        private readonly IServerCalibrations _serverCalibrations;
        private const string RegPathToEucentricCorrectionCalibration = @"SOFTWARE\Rendario\BrickBox\UserData\Tem\System\Calibrations\{0}\{1}\{2}\{3}\EucentricCorrection";
        private const string RegPathToFocusAndAstigmatismCalibration = @"SOFTWARE\Rendario\BrickBox\UserData\Tem\System\Calibrations\{0}\TEM\{1}\Focus-Stigmator";
        private const string FocusStigKeyCalibratedBeamTilt = "CalibratedBeamTilt";
        private const string FocusStigKeyRefShiftToDefocus = "RefShiftToDefocus";
        private const string FocusStigRefAstigmatismToCoils = "RefAstigmatismToCoils";
        private const string CalibrationDate = "CalibrationDate";
        private const string FocusStigCalName = "Focus-stigmator calibration";

        /// <summary>
        /// Constructor for the internal type Rendario.Applications.Common.CalibrationsAccess.AutofocusCalibration
        /// </summary>
        /// <param name="serverCalibrations">IServerCalibrations. The instance of the IServerCalibrations object to get access to calibrations.</param>
        internal AutofocusCalibration(IServerCalibrations serverCalibrations)
        {
            _serverCalibrations = serverCalibrations
                ?? throw new CalibrationsAccessException("Cannot get access to IServerCalibrations");
        }

        /// <summary>
        /// Obtaining the beam tilt step size
        /// </summary>
        /// <param name="context">MicroscopeImagingContext. The current microscope context.</param>
        /// <returns>The new step size for the beam tilt in radian</returns>
        public double GetDefaultBeamTiltStep(MicroscopeImagingContext context)
        {
            double step;
            try
            {
                step = _serverCalibrations.GetBeamTiltStep(Conversions.CalGetterModeType(context),
                    Conversions.ConvertEnum(context.LorentzMode));
                // The optional app setting scales the server step; a value that does not parse
                // throws FormatException, which is not caught here.
                if (ConfigurationManager.AppSettings["AutoFocusCalibrationBeamTiltFraction"] != null)
                {
                    step *= double.Parse(ConfigurationManager.AppSettings["AutoFocusCalibrationBeamTiltFraction"]);
                }
            }
            catch (COMException e)
            {
                throw new CalibrationsAccessException("Exception while trying to retrieve the beam tilt step", e);
            }
            return step;
        }

        /// <summary>
        /// Gets the step size interval. returns the size in the first component
        /// of the beam tilt used for autofocusing with negative defocus. 
        /// For internal cases, returns the calibrated value if calibrated or a default value otherwise.
        /// </summary>
        /// <param name="context">MicroscopeImagingContext. The current microscope context.</param>
        public SizeF GetBeamTiltVector(MicroscopeImagingContext context)
        {
            Matrix2x2 matrix;
            RegistryKey key;
            try
            {
                key = GetFocusStigmatorRegistryKey(context, false);
            }
            catch (CalibrationsAccessException)
            {
                return new SizeF((float)GetDefaultBeamTiltStep(context), 0);
            }
            using (key)
            {
                try
                {
                    matrix = GetMatrixFromReg(key, FocusStigKeyCalibratedBeamTilt, FocusStigCalName);
                }
                catch (CalibrationNotPerformedException)
                {
                    // Without a calibrated beam tilt matrix the default step is returned purely
                    // along the first axis.
                    return new SizeF((float)GetDefaultBeamTiltStep(context), 0);
                }

                // Only the first row, xx and xy, is the first beam tilt vector; GetBeamTiltVectors
                // returns yx and yy as the second.
                return new SizeF((float)matrix.xx, (float)matrix.xy);
            }
        }

        /// <summary>
        /// Gets the beam tilt vectors used in the last calibration for autofocusing with negative defocus
        /// </summary>
        /// <param name="context">MicroscopeImagingContext. The current microscope context.</param>
        /// <param name="beamTilt1">SizeF. The beam tilt calibrated in the x axis of the image plane. </param>
        /// <param name="beamTilt2">SizeF. The beam tilt calibrated in the y axis of the image plane.</param>
        /// <exception cref="CalibrationNotPerformedException">
        ///     Thrown when a Calibration not Performed exception error condition
        ///     occurs.
        /// </exception>
        public void GetBeamTiltVectors(MicroscopeImagingContext context, out SizeF beamTilt1, out SizeF beamTilt2)
        {
            using (var key = GetFocusStigmatorRegistryKey(context, false))
            {
                var m = GetMatrixFromReg(key, FocusStigKeyCalibratedBeamTilt, FocusStigCalName);
                beamTilt1 = new SizeF((float)m.xx, (float)m.xy);
                beamTilt2 = new SizeF((float)m.yx, (float)m.yy);
            }
        }

        /// <summary>
        /// Convert image shift to defocus
        /// </summary>
        /// <param name="context">MicroscopeImagingContext. The current microscope context.</param>
        /// <param name="imageShift">SizeF. The image shift.</param>
        /// <param name="angularError">Double, when going out of the function will contain the angular error in
        ///     radians due to the image rotation.</param>
        /// <returns>The defocus resulting from the image shift</returns>
        public double ImageShiftToDefocus(MicroscopeImagingContext context, SizeF imageShift, out double angularError)
        {
            try
            {
                using (var key = GetFocusStigmatorRegistryKey(context, false))
                {
                    var refShiftToDefocus = GetDoubleFromReg(key, FocusStigKeyRefShiftToDefocus, FocusStigCalName);
                    // Only the width component carries defocus; the height is used only to
                    // estimate rotation error.
                    var calculatedFocus = imageShift.Width * refShiftToDefocus;
                    // A width of exactly zero counts as negative.
                    double multiplier = imageShift.Width > 0 ? 1 : -1;
                    // The height is mirrored when the width is not positive, so the error measures
                    // deviation from the shift axis in either direction. A zero width gives an
                    // angular error of pi/2 for any nonzero height.
                    angularError = Math.Abs(Math.Atan2(imageShift.Height * multiplier, Math.Abs(imageShift.Width)));
                    return calculatedFocus;
                }
            }
            catch (CalibrationNotPerformedException e)
            {
                throw new CalibrationsAccessException("Exception while trying to retrieve the defocus", e);
            }
        }

        /// <summary>
        /// Convert image shifts to defocus and astimgatism
        /// </summary>
        /// <param name="context">MicroscopeImagingContext. The current microscope context.</param>
        /// <param name="imageShift1">SizeF. The image shift performed for autofocusing in the first direction.</param>
        /// <param name="imageShift2">SizeF. The image shift performed for autofocusing in the second direction.</param>
        /// <param name="defocus">Double, when going out of the function will contain the calculated defocus</param>
        /// <param name="astigmatism">Double, when going out of the function will contain the calculated astigmatism</param>
        /// <param name="astigmatismAngle">Double, when going out of the function will contain the calculated astigmatism
        /// angle</param>
        /// <param name="angularError">Double, when going out of the function will contain the angular error in
        ///     radians due to the image rotation.</param>
        public void ImageShiftToDefocusAndAstigmatism(MicroscopeImagingContext context,
            SizeF imageShift1, SizeF imageShift2,
            out double defocus, out double astigmatism, out double astigmatismAngle, out double angularError)
        {
            using (var key = GetFocusStigmatorRegistryKey(context, false))
            {
                var refShiftToDefocus = GetDoubleFromReg(key, FocusStigKeyRefShiftToDefocus, FocusStigCalName);
                // The constructor arguments follow the order xx, yx, xy, yy used by
                // GetMatrixFromReg, so the first shift lands in xx and xy and the second shift in
                // yx and yy.
                var matrix =
                    new Matrix2x2(
                        imageShift1.Width * refShiftToDefocus, imageShift2.Width * refShiftToDefocus,
                        imageShift1.Height * refShiftToDefocus, imageShift2.Height * refShiftToDefocus);
                // Defocus is the mean of the diagonal terms. Example: shifts (2, 0) and (0, 4)
                // with factor 1 give xx 2, yy 4, so defocus 3, x -1, y 0, astigmatism 1 and angle
                // pi/2.
                defocus = (matrix.xx + matrix.yy) / 2;
                var x = (matrix.xx - matrix.yy) / 2;
                var y = (matrix.yx + matrix.xy) / 2;
                // Below double.Epsilon both symmetric deviations are treated as no astigmatism, so
                // the angle is reported as 0 instead of an arbitrary Atan2 result.
                if (Math.Abs(x) > double.Epsilon || Math.Abs(y) > double.Epsilon)
                {
                    astigmatism = Math.Sqrt(x * x + y * y);
                    // The angle is halved because astigmatism has twofold symmetry;
                    // AstigmatismToStigmatorOffset doubles it again before building the vector.
                    astigmatismAngle = Math.Atan2(y, x) / 2;
                } else {
                    astigmatism = 0;
                    astigmatismAngle = 0;
                }
                // The angular error is the antisymmetric part of the matrix over its scale: for a
                // pure defocus matrix (xy equals yx) it is zero. Norm is taken as given by
                // Matrix2x2; when the whole matrix is zero the division yields NaN rather than an
                // exception.
                angularError = Math.Asin(Math.Abs((matrix.xy - matrix.yx)/Math.Sqrt(Matrix2x2.Norm(matrix)*2)));
            }
        }

        /// <summary>
        /// Converts astigmatism values to an astigmator offset
        /// </summary>
        /// <param name="context">MicroscopeImagingContext. The current microscope context.</param>
        /// <param name="astigmatism">Double. The astigmatism value.</param>
        /// <param name="astigmatismAngle">Double. The astigmatism angle.</param>
        /// <returns>The offset value in offset units.</returns>
        public SizeF AstigmatismToStigmatorOffset(MicroscopeImagingContext context, double astigmatism, double astigmatismAngle)
        {
            using (var key = GetFocusStigmatorRegistryKey(context, false))
            {
                // The stigmator offset is the stored RefAstigmatismToCoils matrix applied to the
                // astigmatism vector at twice the angle, reversing the halving done when the angle
                // was measured.
                return MatrixTimesVector(GetMatrixFromReg(key, FocusStigRefAstigmatismToCoils, FocusStigCalName), 
                    new PointD(astigmatism * Math.Cos(2 * astigmatismAngle), astigmatism * Math.Sin(2 * astigmatismAngle)));
            }
        }

        /// <summary>
        /// The autofocus calibrations are available or not for the passed instrument context
        /// </summary>
        /// <param name="context">MicroscopeImagingContext. The current microscope context.</param>
        /// <returns>True if the calibrations are available</returns>
        public bool IsCalibrated(MicroscopeImagingContext context)
        {
            return CheckCalibratedDataFromRegistry(context, AutoFocusCalibrationType.FocusCalibration);
        }

        /// <summary>
        /// The autofocus calibrations are available or not for the passed instrument context
        /// </summary>
        /// <param name="context">MicroscopeImagingContext. The current microscope context.</param>
        /// <param name="calibrationType">The context type</param>
        /// <returns>True if the calibrations are available</returns>
        public bool IsCalibrated(MicroscopeImagingContext context, AutoFocusCalibrationType calibrationType)
        {
            return CheckCalibratedDataFromRegistry(context, calibrationType);
        }

        /// <summary>
        /// Gets the date of the auto focus calibrations
        /// </summary>
        /// <param name="context">MicroscopeImagingContext. The current microscope context.</param>
        /// <param name="calibrationType">The context type</param>
        /// <returns>The last calibration date</returns>
        public DateTime GetCalibrationDate(MicroscopeImagingContext context, AutoFocusCalibrationType calibrationType)
        {
            return GetCalibrationDateFromRegistry(context, calibrationType);
        }

        /// <summary>
        /// Gets the eucentric calibration
        /// </summary>
        /// <returns>Double. The Eucentric correction calibration for the current mode</returns>
        public double GetEucentricCorrectionCalibration()
        {
            return GetEucentricCorrectionCalibration(MicroscopeImagingContext.GetCurrentContext(false));
        }

        /// <summary>
        /// Gets the eucentric calibration
        /// </summary>
        /// <param name="context">MicroscopeImagingContext. The current microscope context.</param>
        /// <returns>Double. The Eucentric correction calibration for the wanted mode</returns>
        public double GetEucentricCorrectionCalibration(MicroscopeImagingContext context)
        {
            using (var key = GetEucentricCorrectionCalibrationRegistryKey(context, false))
            {
                if (key != null)
                {
                    // The value is written as a double by WriteEucentricCorrectionCalibration but
                    // read back as a string; a missing "Value" passes null to double.Parse and
                    // throws.
                    return double.Parse((string)key.GetValue("Value"));
                }
            }
            // Reached only when the key is missing for the given mode.
            throw new CalibrationNotPerformedException("EucentricCorrectionCalibration is not performed for the specified mode");
        }

        /// <summary>
        /// Write the Eucentric calibration
        /// </summary>
        /// <param name="z">Double. The new Eucentric calibration value</param>
        void IAutofocusCalibrationWrite.WriteEucentricCorrectionCalibration(double z)
        {
            using (var key = GetEucentricCorrectionCalibrationRegistryKey(MicroscopeImagingContext.GetCurrentContext(false), true))
            {
                if (key != null)
                {
                    // Stored as a registry double type, unlike the focus-stigmator values which
                    // are written as strings.
                    key.SetValue("Value", z);
                    // The date is written with the current culture format and is parsed back with
                    // DateTime.Parse, so reading on a machine with a different culture may fail
                    // and give the default date.
                    key.SetValue(CalibrationDate, DateTime.Now.ToString());
                    //close the current registry key, otherwise no update allowed from outside scope
                    key.Close();
                    return;
                }
            }
            throw new CalibrationsAccessException("EucentricCorrectionCalibration calibrations not found.");
        }

        /// <summary>
        /// Write the autofocus calibration
        /// </summary>
        /// <param name="context">MicroscopeImagingContext. The current microscope context.</param>
        /// <param name="refShiftToDefocus">Double. The current defocus</param>
        /// <param name="calibratedBeamTilt">The beam tilt used</param>
        /// <param name="refAstigmatismToCoils">Ref astigmatism to the coils</param>
        void IAutofocusCalibrationWrite.WriteAutofocusCalibration(MicroscopeImagingContext context,
            double refShiftToDefocus, Matrix2x2 calibratedBeamTilt, Matrix2x2 refAstigmatismToCoils)
        {
            using (var key = GetFocusStigmatorRegistryKey(context, true))
            {
                // Values are stored as strings in the current culture; GetDoubleFromReg and
                // GetMatrixFromReg parse them the same way.
                key.SetValue(FocusStigKeyRefShiftToDefocus, refShiftToDefocus.ToString());
                SaveMatrixToReg(key, FocusStigKeyCalibratedBeamTilt, calibratedBeamTilt);
                SaveMatrixToReg(key, FocusStigRefAstigmatismToCoils, refAstigmatismToCoils);
                key.SetValue(CalibrationDate, DateTime.Now.ToString());
                //close the current registry key, otherwise no update allowed from outside scope
                key.Close();
            }
        }

        /// <summary>
        /// Checks the presence of the calibration data in the registry according to the calibration type.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="calibrationType">Type of the calibration.</param>
        /// <returns>True if there is calibration data in the registry</returns>
        /// <exception cref="System.ArgumentOutOfRangeException"></exception>
        private bool CheckCalibratedDataFromRegistry(MicroscopeImagingContext context, AutoFocusCalibrationType calibrationType)
        {
            bool isCalibrated;
            try
            {
                switch (calibrationType)
                {
                    case AutoFocusCalibrationType.FocusCalibration:
                        {
                            using (var key = GetFocusStigmatorRegistryKey(context, false))
                            {
                                // GetFocusStigmatorRegistryKey throws instead of returning null,
                                // so the missing key case ends in the catch below.
                                if (key == null)
                                    isCalibrated = false;
                                else if (Matrix2x2.Det(GetMatrixFromReg(key, FocusStigKeyCalibratedBeamTilt, FocusStigCalName)) == 0)
                                    isCalibrated = false;
                                else
                                    isCalibrated = !(Matrix2x2.Det(GetMatrixFromReg(key, FocusStigRefAstigmatismToCoils, FocusStigCalName)) == 0);
                            }
                        }
                        break;
                    case AutoFocusCalibrationType.EucentricCalibration:
                        // A stored eucentric value of exactly zero counts as not calibrated.
                        isCalibrated = !(GetEucentricCorrectionCalibration(context) == 0);
                        break;
                    default:
                        throw new ArgumentOutOfRangeException(nameof(AutoFocusCalibrationType));
                }
            }
            catch
            {
                isCalibrated = false;
            }
            return isCalibrated;
        }

        /// <summary>
        /// Gets the calibration date from registry according to the calibration type.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="calibrationType">Type of the calibration.</param>
        /// <returns>The calibration date.</returns>
        /// <exception cref="CalibrationNotPerformedException">EucentricCorrectionCalibration is not performed for the specified mode</exception>
        /// <exception cref="ArgumentOutOfRangeException"></exception>
        private DateTime GetCalibrationDateFromRegistry(MicroscopeImagingContext context, AutoFocusCalibrationType calibrationType)
        {
            // DateTime of year 1 is returned both when nothing is calibrated and when the date
            // cannot be read.
            var defaultDate = new DateTime(1, 1, 1);
            //Check the availability of the calibrations
            if (!CheckCalibratedDataFromRegistry(context, calibrationType))
            {
                return defaultDate;
            }
            try
            {
                switch (calibrationType)
                {
                    case AutoFocusCalibrationType.FocusCalibration:
                    {
                        using (var key = GetFocusStigmatorRegistryKey(context, false))
                        {
                            return DateTime.Parse((string)key.GetValue(CalibrationDate));
                        }
                    }
                    case AutoFocusCalibrationType.EucentricCalibration:
                        {
                            using (var key = GetEucentricCorrectionCalibrationRegistryKey(context, false))
                            {
                                if (key == null)
                                {
                                    throw new CalibrationNotPerformedException(
                                       "EucentricCorrectionCalibration is not performed for the specified mode");
                                }
                                return DateTime.Parse((string)key.GetValue(CalibrationDate));
                            }
                        }
                    default:
                        throw new ArgumentOutOfRangeException(nameof(AutoFocusCalibrationType));
                }
            }
            catch
            {
                return defaultDate;
            }
        }

        /// <summary>
        /// Obtain the eucentric correction calibration registry key
        /// </summary>
        /// <param name="context">MicroscopeImagingContext. The current microscope context.</param>
        /// <param name="create">Create the registry key is it does not exist</param>
        /// <returns>The registry key</returns>
        private static RegistryKey GetEucentricCorrectionCalibrationRegistryKey(MicroscopeImagingContext context, bool create)
        {
            // High tension is divided by 1000 so the path uses kilovolts when HighTension is in
            // volts; integer or fractional output depends on the type of HighTension.
            var path = string.Format(RegPathToEucentricCorrectionCalibration, context.HighTension / 1000,
               context.InstrumentMode, context.OpticalMode, context.ProbeMode);
            // The 32-bit registry view is opened explicitly so 32-bit and 64-bit processes see the
            // same keys.
            var localMachine = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);
            if (!create)
                return localMachine.OpenSubKey(path);
            /* CreateSubKey throws an exception if the user has no access to registry.
               below, this exception is not handled. This must be OK because if this entry
               does not exist, nothing can be calibrated, so an exception will be thrown.
               The alternative would be to return null from here, then the code afterwards
               must check for null, and write the code both for access graned and not granted.
               This would be lower performance than an exception that is expected after first use
               and then works with at-no-cost execution. Usual exception handling is to inform the user
               about access denied and then OS will raise.*/
            return localMachine.CreateSubKey(path);
        }

        /// <summary>
        /// Obtain the auto focus calibration registry key
        /// </summary>
        /// <param name="context">MicroscopeImagingContext. The current microscope context.</param>
        /// <param name="create">Create the registry key is it does not exist</param>
        /// <returns>The registry key</returns>
        private static RegistryKey GetFocusStigmatorRegistryKey(MicroscopeImagingContext context, bool create)
        {
            var path = string.Format(RegPathToFocusAndAstigmatismCalibration,
                context.HighTension / 1000,
                context.OpticalMode == OpticalMode.Lm
                    ? "LM"
                    : context.ProbeMode == SharedObjects.ProbeMode.Nanoprobe ? @"HM\Nanoprobe" : @"HM\Microprobe");
            var localMachine = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);
            var result = create ? localMachine.CreateSubKey(path) : localMachine.OpenSubKey(path);
            // Unlike the eucentric key, a missing focus-stigmator key throws here, so callers
            // never see null.
            if (result == null)
            {
                throw new CalibrationsAccessException("Focus-stigmator calibrations not found");
            }
            return result;
        }

        /// <summary>
        /// Creates a matrix by reading the value in the registry
        /// </summary>
        /// <param name="key">RegistryKey.</param>
        /// <param name="prefix">String. The prefix of the value in the registry</param>
        /// <param name="calName">String. The name of the calibration</param>
        /// <returns>The created matrix</returns>
        private static Matrix2x2 GetMatrixFromReg(RegistryKey key, string prefix, string calName)
        {
            var xx = (string)key.GetValue(prefix + ".xx");
            var yx = (string)key.GetValue(prefix + ".yx");
            var xy = (string)key.GetValue(prefix + ".xy");
            var yy = (string)key.GetValue(prefix + ".yy");
            // All four components must exist; a partial matrix counts as not calibrated.
            if (xx != null && yx != null && xy != null && yy != null)
            {
                return new Matrix2x2(double.Parse(xx), double.Parse(yx), double.Parse(xy), double.Parse(yy));
            }
            throw new CalibrationNotPerformedException(calName + " not performed");
        }

        /// <summary>
        /// Gets a double by reading the value in the registry
        /// </summary>
        /// <param name="key">RegistryKey.</param>
        /// <param name="regName">String. The name in the registry</param>
        /// <param name="calName">String. The name of the calibration</param>
        /// <returns>The read double</returns>
        /// <exception cref="CalibrationNotPerformedException"></exception>
        private static double GetDoubleFromReg(RegistryKey key, string regName, string calName)
        {
            var value = (string)key.GetValue(regName);
            if (value != null)
            {
                // A present but malformed value throws FormatException instead of
                // CalibrationNotPerformedException.
                return double.Parse(value);
            }
            throw new CalibrationNotPerformedException(calName + " not performed");
        }

        /// <summary>
        /// Writes a matrix in the registry
        /// </summary>
        /// <param name="key">RegistryKey.</param>
        /// <param name="prefix">String. The prefix of the value in the registry</param>
        /// <param name="m">Matrix2x2. The matrix to write in the registry</param>
        private static void SaveMatrixToReg(RegistryKey key, string prefix, Matrix2x2 m)
        {
            key.SetValue(prefix + ".xx", m.xx.ToString());
            key.SetValue(prefix + ".yx", m.yx.ToString());
            key.SetValue(prefix + ".xy", m.xy.ToString());
            key.SetValue(prefix + ".yy", m.yy.ToString());
        }

        /// <summary>
        /// Calculates the matrix product applied to a point
        /// </summary>
        /// <param name="m">Matrix2x2. The matrix</param>
        /// <param name="v">PointD. The point</param>
        /// <returns>The new point after applied the matrix product</returns>
        private static SizeF MatrixTimesVector(Matrix2x2 m, PointD v)
        {
            // The matrix is applied column-wise: xx and yx weigh the input x and y into the output
            // x, matching how GetMatrixFromReg orders the components.
            var x = m.xx * v.X + m.yx * v.Y;
            var y = m.xy * v.X + m.yy * v.Y;
            return new SizeF((float)x, (float)y);
        }
    }
}
