using System;

namespace Applications.SciencesAppsShared.Types.Extensions
{
    public static class DoubleComparisonExtensions
    {
        /// <summary>
        /// Equal within a relative (or, near zero, absolute) tolerance.
        /// </summary>
        public static bool NearlyEqual(this double value, double other, double tolerance = 1e-9)
        {
            return Math.Abs(value - other) <= tolerance * Math.Max(1.0, Math.Max(Math.Abs(value), Math.Abs(other)));
        }
    }
}
