using System;

namespace Rendario.Applications.Common.Types
{
    // Converts between length units.
    // C# extension methods only
    public static class DoubleExtensions
    {
        /// <summary>
        /// Micro, nano and milli helpers assume the base unit is metres, or the matching base unit.
        /// For example, 2.5.FromMicro() is 2.5e-6.
        /// </summary>
        public static double FromMicro(this double valueInMicrons)
        {
            return valueInMicrons * 1e-6;
        }
        public static double ToMicro(this double valueInUnits)
        {
            return valueInUnits / 1e-6;
        }

        public static double FromNano(this double valueInNanoUnits)
        {
            return valueInNanoUnits * 1e-9;
        }
        public static double ToNano(this double valueInUnits)
        {
            return valueInUnits / 1e-9;
        }

        /// <summary>
        /// Converts degrees to radians; for example, 180.0.FromDegrees() gives Math.PI.
        /// </summary>
        public static double FromDegrees(this double angleInDegrees)
        {
            return angleInDegrees * Math.PI / 180.0;
        }
        public static double ToDegrees(this double angleInRadians)
        {
            return angleInRadians * 180.0 / Math.PI;
        }
        /// <summary>
        /// Assumes min &lt;= max. Otherwise the result is always max.
        /// </summary>
        public static double ClipTo(this double val, double min, double max)
        {
            return Math.Min(Math.Max(val, min), max);
        }

        public static double FromMilli(this double lengthInMillimeters)
        {
            return lengthInMillimeters * 0.001;
        }
        public static double ToMilli(this double lengthInUnits)
        {
            return lengthInUnits / 0.001;
        }

        /// <summary>
        /// Compares each value to within tolerance of 5ULPs (units in the last place).
        /// </summary>
        /// <returns>
        /// Returns 0 if equal, 1 if x > y, -1 if x less than y.
        /// </returns>
        public static int CompareToWithTolerance(this double x, double y) {
            int ret;
            int ulps = 5; // in the range of 4 - 10
            // One ULP is the gap from x to the next representable double, found by adding 1 to its
            // bit pattern; five of those form the tolerance. The tolerance depends only on x, so
            // swapping x and y can give a different answer. For negative x, adding 1 to the bits
            // moves away from zero, and Abs keeps epsilon positive.
            double epsilon = Math.Abs((BitConverter.Int64BitsToDouble(BitConverter.DoubleToInt64Bits(x) + 1) - x) * ulps); // Tolerance
            var delta = x - y;
            // When delta equals epsilon exactly, neither branch matches and the result is -1, even
            // though x is larger.
            if (Math.Abs(delta) < epsilon) // Equal
                ret =  0;
            else if (delta > epsilon) // x Bigger than Y
                ret = 1;   
            else // x Smaller than Y
                ret = -1;
            return ret;
        }
    }
}
