using System;

namespace Rendario
{
    /// <summary>
    /// Compares doubles that come from measurement and arithmetic: values that differ by no more than
    /// a billionth of the larger magnitude count as equal.
    /// </summary>
    public static class RangeComparer
    {
        private const double RelativeTolerance = 1e-9;

        /// <summary>
        /// -1 when first lies below second, 1 when above, and 0 when they are equal within the tolerance.
        /// </summary>
        public static int Compare(double first, double second)
        {
            double tolerance = RelativeTolerance * Math.Max(Math.Abs(first), Math.Abs(second));
            if (Math.Abs(first - second) <= tolerance)
            {
                return 0;
            }

            return first < second ? -1 : 1;
        }

        /// <summary>
        /// As Compare, where values that differ by less than one unit in their given significant digit count as equal
        /// (to 3 digits 0.9995 equals 1); difference is first less second.
        /// </summary>
        public static int Compare(double first, double second, int significantDigits, out double difference)
        {
            difference = first - second;
            double tolerance = Math.Pow(10, -significantDigits) * Math.Max(Math.Abs(first), Math.Abs(second));
            if (Math.Abs(difference) < tolerance)
            {
                return 0;
            }

            return difference < 0 ? -1 : 1;
        }
    }
}
