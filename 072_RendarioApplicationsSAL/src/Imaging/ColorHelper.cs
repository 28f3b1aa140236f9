/*
 * Swaps the red and blue bytes of packed 32-bit colors; the swap is its own inverse, so one helper
 * serves both conversion directions.
 */
using System;

namespace Rendario.Applications.SAL.Imaging
{
    public static class ColorHelper
    {
        /// <summary>
        /// Exchanges the lowest byte with the third byte and leaves green and the top byte alone;
        /// reversing on big-endian hosts keeps index 0 the low byte. Example: 0x00112233 becomes
        /// 0x00332211.
        /// </summary>
        private static int swapRedAndBlueByte(int color)
        {
            var colorBytes = BitConverter.GetBytes(color);

            if (!BitConverter.IsLittleEndian)
                Array.Reverse(colorBytes);

            byte blue = colorBytes[2];
            byte red = colorBytes[0];
            colorBytes[2] = red;
            colorBytes[0] = blue;

            if (!BitConverter.IsLittleEndian)
                Array.Reverse(colorBytes);

            return BitConverter.ToInt32(colorBytes, 0);
        }

        public static int ConvertRgbToBgr(int rgbColor)
        {
            return swapRedAndBlueByte(rgbColor);
        }

        public static int ConvertBgrToRgb(int bgrColor)
        {
            return swapRedAndBlueByte(bgrColor);
        }
    }
}
