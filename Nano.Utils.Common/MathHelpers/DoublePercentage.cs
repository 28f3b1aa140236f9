// Nano.Utils.Common.MathHelpers: conversions between grey levels and percentages (0-100).
using System;

namespace Nano.Utils.Common.MathHelpers
{
    public static class DoublePercentage
    {
        public static double From8Bit(byte value) => value * 100.0 / byte.MaxValue;

        public static double From16Bit(ushort value) => value * 100.0 / ushort.MaxValue;

        /// <summary>
        /// Math.Round rounds halves to even by default. For example, 50% gives 127.5, which becomes
        /// 128, and From8Bit(128) gives about 50.196.
        /// </summary>
        public static byte To8Bit(double percentage) => (byte)Math.Round(percentage * byte.MaxValue / 100.0);

        public static ushort To16Bit(double percentage) => (ushort)Math.Round(percentage * ushort.MaxValue / 100.0);
    }
}
