// Nano.Utils.Common.MathHelpers: tolerance comparison that the mineral libraries call; no part holds it.
using System;

namespace Nano.Utils.Common.MathHelpers
{
    public static class DoubleExtensions
    {
        public static bool AlmostEquals(this double value, double other, double tolerance)
        {
            return Math.Abs(value - other) <= tolerance;
        }
    }
}
