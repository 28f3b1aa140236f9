/*
 * Stores and reads image shift calibration values per magnification index in the 32-bit view of
 * the local machine registry. Each key path combines the high tension divided by 1000 with the
 * instrument mode, and each value inside it is named after a magnification index. Reads open the
 * key without creating it. Writes go through the explicit IImageShiftCalibrationWrite
 * implementation and create the key when it is missing.
 */
using Microsoft.Win32;
using System.Drawing;
using Rendario.Applications.Common.Uec;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Logging;

namespace Rendario.Applications.Common.CalibrationsAccess
{
    public sealed class ImageShiftCalibration : IImageShiftCalibrationWrite
    {
        private static readonly LogMessage _log = new LogMessage("JalsaFenCommon.OMP", typeof(ImageShiftCalibration));

        internal ImageShiftCalibration() { }

        /// <summary>
        /// Only the existence of the key for the current context counts; no shift value is checked.
        /// </summary>
        public bool IsCalibrated(MicroscopeImagingContext context)
        {
            using (RegistryKey key = GetImageShiftRegKey(MicroscopeImagingContext.GetCurrentContext(false), false))
            {
                return key != null;
            }
        }

        public SizeF GetImageShiftCalibration()
        {
            return GetImageShiftCalibration(MicroscopeImagingContext.GetCurrentContext(false));
        }

        public SizeF GetImageShiftCalibration(MicroscopeImagingContext context)
        {
            using (RegistryKey key = GetImageShiftRegKey(context, false))
            {
                if (key != null)
                {
                    // Values are stored as strings named like "Shift.12.x" and "Shift.12.y", and a
                    // missing value reads as "0". Parsing uses the current culture, as does
                    // ToString on write.
                    string magIndexString = string.Format("Shift.{0}.", context.MagnificationIndex);
                    string valueX = (string)key.GetValue(magIndexString + "x", "0");
                    string valueY = (string)key.GetValue(magIndexString + "y", "0");
                    return new SizeF(float.Parse(valueX), float.Parse(valueY));
                }

                _log.Developer1.Warning("GetImageShiftCalibration", "ImageShiftCalibration: GetImageShiftCalibration is not performed for the specified mode");
                return new SizeF(0f, 0f);
            }
        }

        void IImageShiftCalibrationWrite.WriteImageShiftCalibration(MicroscopeImagingContext context, SizeF shift)
        {
            // Opens the key with create set, so the first write for a given high tension and mode
            // sets up the key.
            using (RegistryKey key = GetImageShiftRegKey(context, true))
            {
                if (key != null)
                {
                    string magIndexString = string.Format("Shift.{0}.", context.MagnificationIndex);
                    key.SetValue(magIndexString + "x", shift.Width.ToString());
                    key.SetValue(magIndexString + "y", shift.Height.ToString());
                }
            }
        }

        private static RegistryKey GetImageShiftRegKey(MicroscopeImagingContext context, bool create)
        {
            // Example: a high tension of 300000 gives the path segment 300 followed by the
            // instrument mode's name.
            string registryPath =
                string.Format(@"SOFTWARE\Rendario\BrickBox\UserData\Tem\System\Calibrations\{0}\{1}\ImageShift",
                              (context.HighTension / 1000).ToString(), context.InstrumentMode);
            const RegistryView registryView = RegistryView.Registry32;

            RegistryKey baseKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, registryView);
            if (create)
                return baseKey.CreateSubKey(registryPath);
            else
                return baseKey.OpenSubKey(registryPath);
        }
    }
}
