using System;

namespace Rendario.Applications.Common.Omp.Interface.HelperClasses
{
    /// <summary>
    /// Checks and clamps values against inclusive limits.
    /// </summary>
    public static class LimitsHelper
    {
        public static double ClampValue(double value, double min, double max) => Math.Max(min, Math.Min(max, value));

        public static bool IsInLimits(double value, double min, double max) => value >= min && value <= max;
    }
}
