/*
 * Stores and reads the position of a STEM detector on the camera as string values in the 32-bit
 * view of the local machine registry. Each calibration sits under a key built from the high
 * tension in kilovolts, a mode name, the detector and the lower-cased camera name. Writing creates
 * that key if needed and also records the local time as the calibration date. Reading needs the
 * key and both coordinate values to exist and throws CalibrationsAccessException otherwise, while
 * IsCalibrated turns any failure into false.
 */
using Rendario.Applications.Common.Omp.Interface;
using Microsoft.Win32;
using System;
using System.Drawing;

namespace Rendario.Applications.Common.CalibrationsAccess
{
    /// <summary>
    /// Access calibration of the Stem detectors stored in the Registry
    /// </summary>
    public class StemDetectorCalibration : IStemDetectorCalibration
    {
        /// <summary>
        /// Placeholders: {0} high tension divided by 1000, {1} "LM", "Nanoprobe" or "Microprobe",
        /// {2} the detector followed by "Detector", {3} the lower-cased camera name. For example,
        /// 300000 V, microprobe and camera "cam1" give
        /// ...\Calibrations\300\STEM\Microprobe\{detector}Detector\cam1.
        /// </summary>
        private const string RegPathToStemDetectorCalibration = @"SOFTWARE\Rendario\BrickBox\UserData\Tem\System\Calibrations\{0}\STEM\{1}\{2}Detector\{3}";
        private const string CalibrationDate = "CalibrationDate";
        private const string RegKeyDetectorPositionX = "DetectorPosition.X";
        private const string RegKeyDetectorPositionY = "DetectorPosition.Y";

        /// <summary>
        /// Construction is limited to this assembly.
        /// </summary>
        internal StemDetectorCalibration()
        {
            // Internal constructor to suppress documentation.  Users will get here via CalibrationFactory
        }

        /// <inheritdoc />
        public bool IsCalibrated(MicroscopeImagingContext context, Detector detector)
        {
            // Any exception raised while getting the key or reading values, including a missing
            // key, leaves the result false.
            var result = false;
            try
            {
                // This method building in the Registry
                using (var key = GetStemDetectorRegistryKey(context, detector, false))
                {
                    if (key != null)
                    {
                        result = false;
                    }

                    // Values are cast to string, so a value stored with another registry type
                    // throws and is reported as not calibrated.
                    var detectorPinCenterX = (string)key.GetValue(RegKeyDetectorPositionX);
                    var detectorPinCenterY = (string)key.GetValue(RegKeyDetectorPositionY);

                    // Check if there is actual data
                    if (detectorPinCenterX != null && detectorPinCenterY != null)
                    {
                        // Both coordinates must be present for the detector to count as
                        // calibrated; having only one of them gives false.
                        result = true;
                    }
                }
            }
            catch
            {
                result = false;
            }

            return result;
        }

        /// <inheritdoc />
        public void SetDetectorPositionOnCamera(MicroscopeImagingContext context, Detector detector, PointF position)
        {
            // With create set to true, the key path is created if it does not exist yet.
            using (var key = GetStemDetectorRegistryKey(context, detector, true))
            {
                // Coordinates are written with float.ToString, so their format follows the current
                // culture, and reading them back goes through the same culture.
                key.SetValue(RegKeyDetectorPositionX, position.X.ToString());
                key.SetValue(RegKeyDetectorPositionY, position.Y.ToString());
                // The date is stored as local time in the current culture's format.
                key.SetValue(CalibrationDate, DateTime.Now.ToString());
                key.Close();
            }
        }

        /// <inheritdoc />
        public PointF GetDetectorPositionOnCamera(MicroscopeImagingContext context, Detector detector)
        {
            using (var key = GetStemDetectorRegistryKey(context, detector, false))
            {
                // GetFromReg throws if either value is missing, so no default position is ever
                // returned.
                var positionX = GetFromReg<float>(key, RegKeyDetectorPositionX);
                var positionY = GetFromReg<float>(key, RegKeyDetectorPositionY);
                return new PointF(positionX, positionY);
            }
        }

        private static T GetFromReg<T>(RegistryKey key, string regName)
        {
            var stringVal = (string)key.GetValue(regName);
            if (stringVal != null)
            {
                // Convert.ChangeType parses the stored string with the current culture; text that
                // does not parse raises the conversion exception, not CalibrationsAccessException.
                return (T)Convert.ChangeType(stringVal, typeof(T));
            }

            throw new CalibrationsAccessException("Beam diameter calibration not found");
        }

        private static RegistryKey GetStemDetectorRegistryKey(MicroscopeImagingContext context, Detector detector, bool create)
        {
            var regpath = string.Format(
                RegPathToStemDetectorCalibration,
                context.HighTension/1000,  // kilovolts
                GetModeString(context),
                detector,
                context.CameraName.ToLower());
            // Always uses the 32-bit registry view, so 32-bit and 64-bit processes read and write
            // the same location.
            var rkey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);
            // Opening with create set to false returns null when the path is missing, which is
            // turned into an exception below.
            RegistryKey key = create ? rkey.CreateSubKey(regpath) : rkey.OpenSubKey(regpath);

            if (key == null)
            {
                throw new CalibrationsAccessException("Beam diameter calibrations not found");
            }

            return key;
        }

        /// <summary>
        /// Low magnification takes precedence over probe mode; otherwise the probe mode chooses the
        /// name, and any other probe mode throws.
        /// </summary>
        private static string GetModeString(MicroscopeImagingContext context)
        {
            // Must map OMP Modes to names used by Stem autotune (see AS_Base/DataLocator)
            if (context.OpticalMode == OpticalMode.Lm)
            {
                return "LM";
            }

            if (context.ProbeMode == SharedObjects.ProbeMode.Nanoprobe)
            {
                return "Nanoprobe";
            }

            if (context.ProbeMode == SharedObjects.ProbeMode.Microprobe)
            {
                return "Microprobe";
            }

            throw new CalibrationsAccessException("Calibration not accessible");
        }
    }
}
