/*
 * Small helpers that raise a double to a fixed integer power by repeated multiplication.
 */
using System;

namespace Nano.Math.Gaussian
{
    internal static class PowerFunctions
    {
        #region Power functions

        internal static double sqr(double x)
        {
            return x * x;
        }

        internal static double cube(double x)
        {
            return x * x * x;
        }

        internal static double power4(double x)
        {
            return x * x * x * x;
        }

        internal static double powerN(double x, int n)
        {
            // Multiplies by x n times, so n of zero or less returns 1; powerN(2, 3) gives 8.
            double r = 1;
            for (int i = 0; i < n; i++)
                r *= x;

            return r;
        }
        #endregion
    }
}
