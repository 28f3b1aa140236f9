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
    }
}
