/*
 * Converts a rectangle whose coordinates are scaled by the image size into a pixel rectangle for a
 * given scan resolution. GetPixelReducedArea checks the connected microscope's server version on
 * every call and picks one of two rounding rules: truncation toward zero, or rounding to nearest
 * with halves away from zero. Without a microscope interface the truncating rule applies.
 */
using Common.ImageProcessing;
using Rendario.XT.Instrument.gen;
using System;
using System.Drawing;
using System.Windows;

namespace Rendario.Applications.SAL
{
    public static class ReducedAreaHelper
    {
        /// <summary>
        /// Returns true when the server version calls for rounded edges; any version not matched
        /// below gives false.
        /// </summary>
        private static bool NewRoundingIsUsed()
        {
            IMicroscope objectModel = Microscope.GetMicroscopeInterface();
            if(objectModel == null)
            {
                return false;
            }

            Version version = objectModel.InstrumentServices.InstrumentInfo.ServerVersion;
            int major = version.Major;
            int minor = version.Minor;
            int build = version.Build;
            // Unlisted major versions such as 19 use the old rule, as do 17.30 and above and 18.20
            // and above, which break out to the final return.
            switch (major)
            {
                case 17:
                    if (minor >= 0 && minor < 10)
                    {
                        // 17.0 and 17.1 use the old rule; 17.2 uses it only up to build 1; 17.2
                        // with build 2 or higher and 17.3 on use the new rule.
                        if (minor < 2)
                        {
                            return false;
                        }

                        if (minor == 2 && build <= 1)
                        {
                            return false;
                        }

                        if (minor >= 2)
                        {
                            return true;
                        }
                    }
                    else if (minor >= 10 && minor < 20)
                    {
                        return false;
                    }
                    else if (minor >= 20 && minor < 30)
                    {
                        // 17.20 to 17.29 round, while 17.10 to 17.19 truncate.
                        return true;
                    }
                    break;
                case 18:
                    if (minor >= 0 && minor < 10)
                    {
                        // 18.0 to 18.2 keep truncation; 18.3 to 18.9 round.
                        return minor >= 3;
                    }
                    else if (minor >= 10 && minor < 20)
                    {
                        // 18.10 falls through to the final false; 18.11 to 18.19 round.
                        if (minor >= 11)
                        {
                            return true;
                        }
                    }
                    break;
                case 20:
                    return false;
                case 24:
                    return true;
                case 26:
                    return true;
                default:
                    return false;
            }

            return false;
        }

        private static Rectangle GetPixelReducedAreaOld(ScanResolution imageSize, Rect rectangle)
        {
            // An empty WPF Rect has infinite coordinates, so it is returned as an empty pixel
            // rectangle before any multiplication.
            if (rectangle.IsEmpty)
            {
                return Rectangle.Empty;
            }

            // The cast truncates toward zero: with width 1002 and Left 0.25, the product 250.5
            // becomes 250.
            int left = (int)(imageSize.Width * rectangle.Left);
            int top = (int)(imageSize.Height * rectangle.Top);
            int right = (int)(imageSize.Width * rectangle.Right);
            int bottom = (int)(imageSize.Height * rectangle.Bottom);

            return new Rectangle(left, top, right - left, bottom - top);
        }

        private static Rectangle GetPixelReducedAreaNew(ScanResolution imageSize, Rect rectangle)
        {
            if (rectangle.IsEmpty)
            {
                return Rectangle.Empty;
            }

            // Midpoints round away from zero: the same 250.5 becomes 251, where the default
            // banker's rounding would give 250.
            int left = (int)Math.Round(imageSize.Width * rectangle.Left, MidpointRounding.AwayFromZero);
            int top = (int)Math.Round(imageSize.Height * rectangle.Top, MidpointRounding.AwayFromZero);
            int right = (int)Math.Round(imageSize.Width * rectangle.Right, MidpointRounding.AwayFromZero);
            int bottom = (int)Math.Round(imageSize.Height * rectangle.Bottom, MidpointRounding.AwayFromZero);

            return new Rectangle(left, top, right - left, bottom - top);
        }

        public static Rectangle GetPixelReducedArea(ScanResolution imageSize, Rect rectangle)
        {
            if (NewRoundingIsUsed())
            {
                return GetPixelReducedAreaNew(imageSize, rectangle);
            }

            return GetPixelReducedAreaOld(imageSize, rectangle);
        }
    }
}
