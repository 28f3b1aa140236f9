using System;

namespace Rendario.Applications.SAL.Imaging
{
    /// <summary>
    /// Provides helper functions for the processing of colors.
    /// </summary>
    public static class ColorHelper
    {
        /// <summary>
        /// Swaps the red and the blue byte (lowest and third lowest byte) of a 4 byte color value.
        /// </summary>
        /// <param name="color">The color value.</param>
        /// <returns>The colour with swapped red and blue byte.</returns>
        private static int swapRedAndBlueByte(int color)
        {
            // BitConverter yields host byte order, so on big-endian hosts the bytes are reversed
            // first to make index 0 the lowest byte. For example, 0x00112233 has bytes[0]=0x33 and
            // bytes[2]=0x11.
            byte[] bytes = BitConverter.GetBytes(color);

            // reverse the bytes on big-endian systems to get a little-endian byte order
            if (!BitConverter.IsLittleEndian)
                Array.Reverse(bytes);

            // Swaps the lowest and third-lowest byte and leaves the second and highest byte
            // untouched, so 0x00112233 becomes 0x00332211.
            byte tempColor = bytes[2];
            bytes[2] = bytes[0];
            bytes[0] = tempColor;

            // reverse the bytes again to restore the original order
            if (!BitConverter.IsLittleEndian)
                Array.Reverse(bytes);

            return BitConverter.ToInt32(bytes, 0);
        }

        /// <summary>
        /// Converts the given RGB-color value to a BRG one, which e.g. can be used on windows.
        /// </summary>
        /// <param name="rgbColor">The RGB-color which should be converted.</param>
        /// <returns>The converted BGR-color-value.</returns>
        public static int ConvertRgbToBgr(int rgbColor)
        {
            // The swap is its own inverse, so both conversion directions share it and applying it
            // twice gives back the input.
            return swapRedAndBlueByte(rgbColor);
        }

        /// <summary>
        /// Converts the given BGR-color value to a RGB one, which e.g. can be used on windows.
        /// </summary>
        /// <param name="bgrColor">The BGR-color which should be converted.</param>
        /// <returns>The converted RGB-color-value.</returns>
        public static int ConvertBgrToRgb(int bgrColor)
        {
            return swapRedAndBlueByte(bgrColor);
        }
    }
}
