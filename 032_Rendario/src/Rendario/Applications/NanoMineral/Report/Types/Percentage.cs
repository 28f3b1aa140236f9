/*
 * Holds a fraction that Create checks, rejecting values below 0 or above 1; the struct's default
 * value holds 0, which is inside the range.
 */
using System;

namespace Rendario.Applications.NanoMineral.Report.Types
{
    /// <summary>
    /// A fraction between 0 and 1.
    /// </summary>
    public struct Percentage
    {
        private Percentage(double value)
        {
            Value = value;
        }

        public double Value { get; }

        public static Percentage Create(double fraction)
        {
            // Both ends are inclusive, so 0 and 1 pass. NaN fails both comparisons and is
            // accepted.
            if (fraction < 0 || fraction > 1)
                throw new ArgumentOutOfRangeException(nameof(fraction), fraction, "A percentage is a fraction between 0 and 1");

            return new Percentage(fraction);
        }
    }
}
