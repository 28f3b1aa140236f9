/*
 * Converts a rectangle given in fractions of the image into pixel coordinates, either truncating
 * or rounding each edge depending on the instrument server version. GetPixelReducedArea queries
 * the version through NewRoundingIsUsed on every call and then dispatches to the old or the new
 * conversion. The two conversions differ only in how the edge products become integers.
 */
using System;
using System.Windows;

namespace Rendario.Applications.SAL
{
    public static class ReducedAreaHelper
    {
        private static bool NewRoundingIsUsed()
        {
            var microscope = Microscope.GetMicroscopeInterface();
            // With no microscope interface, the truncating conversion is chosen.
            if (microscope == null)
            {
                return false;
            }

            var version = microscope.InstrumentServices.InstrumentInfo.ServerVersion;
            var major = version.Major;
            var minor = version.Minor;
            var build = version.Build;

            switch (major)
            {
                case 17:
                    // Within 17.0–17.9: up to 17.1 and 17.2 builds up to 1 truncate, later 17.2
                    // builds and 17.3 on round.
                    if (0 <= minor && minor < 10)
                    {
                        // For example, 17.2 build 1 truncates and 17.2 build 2 rounds, while any
                        // minor from 3 to 9 reaches the second branch and rounds.
                        if (minor <= 1 || (minor == 2 && build <= 1))
                        {
                            return false;
                        }  else if (minor >= 2)
                        {
                            return true;
                        }
                    }
                    else if (10 <= minor && minor < 20)
                    {
                        // Minors 10 to 19 truncate, minors 20 to 29 round, and any other minor
                        // leaves the switch and truncates.
                        return false;
                    }  else if (20 <= minor && minor < 30)
                    {
                        return true;
                    }
                    break;
                case 18:
                    // Only 18.3 to 18.9 and 18.11 to 18.19 round. 18.0 to 18.2, 18.10 and any
                    // minor from 20 up reach the final false.
                    if (0 <= minor && minor < 10)
                    {
                        if (minor >= 3)
                        {
                            return true;
                        }
                    }  else if (10 <= minor && minor < 20)
                    {
                        if (minor >= 11)
                        {
                            return true;
                        }
                    }
                    break;
                // Major 19 breaks out and so truncates, like 20 and every unlisted major; only 24
                // and 26 round unconditionally.
                case 19:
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

        private static System.Drawing.Rectangle GetPixelReducedAreaOld(ScanResolution imageSize, Rect rectangle)
        {
            // Only Rect.Empty counts as empty, so a zero-size Rect passes on and yields a
            // zero-width or zero-height rectangle.
            if (rectangle.IsEmpty)
            {
                return System.Drawing.Rectangle.Empty;
            }

            // Each edge is multiplied by the image size and cast to int, which truncates toward
            // zero: width 100 and Left 0.125 give 12.5, so left becomes 12.
            var left = (int) (imageSize.Width * rectangle.Left);
            var top = (int) (imageSize.Height * rectangle.Top);
            var right = (int) (imageSize.Width * rectangle.Right);
            var bottom = (int) (imageSize.Height * rectangle.Bottom);
            // Width and height come from the separately converted edges, so with Right 0.875 the
            // right edge becomes 87 and the width 75.
            var result = new System.Drawing.Rectangle(left, top, right - left, bottom - top);

            return result;
        }

        private static System.Drawing.Rectangle GetPixelReducedAreaNew(ScanResolution imageSize, Rect rectangle)
        {
            if (rectangle.IsEmpty)
            {
                return System.Drawing.Rectangle.Empty;
            }

            // AwayFromZero rounds exact halves upward for positive values, so the same 12.5
            // becomes 13 and 87.5 becomes 88, again giving width 75.
            var left = (int)Math.Round(imageSize.Width * rectangle.Left, MidpointRounding.AwayFromZero);
            var top = (int)Math.Round(imageSize.Height * rectangle.Top, MidpointRounding.AwayFromZero);
            var right = (int)Math.Round(imageSize.Width * rectangle.Right, MidpointRounding.AwayFromZero);
            var bottom = (int)Math.Round(imageSize.Height * rectangle.Bottom, MidpointRounding.AwayFromZero);
            var result = new System.Drawing.Rectangle(left, top, right - left, bottom - top);

            return result;
        }

        public static System.Drawing.Rectangle GetPixelReducedArea(ScanResolution imageSize, Rect rectangle)
        {
            if (NewRoundingIsUsed())
            {
                return GetPixelReducedAreaNew(imageSize, rectangle);
            }
            else
            {
                return GetPixelReducedAreaOld(imageSize, rectangle);
            }
        }
    }
}
