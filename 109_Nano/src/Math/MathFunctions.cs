/*
 * Extension helpers for statistics on lists of doubles. RemoveAverage centres a vector on zero,
 * and CorrelationCoefficient uses it on both inputs, packs the centred values into a two-column
 * MathNet matrix and reads the Pearson correlation off the normalised cross-product matrix.
 */
using MathNet.Numerics.LinearAlgebra;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Nano.Math
{
    /// <summary>
    /// Class which provides several static methods for computing/carrying out matrix math operations.
    /// </summary>
    public static class MathFunctions
    {
        /// <summary>
        /// Returns a new array and leaves the input untouched; an empty list gives an empty array
        /// and never reaches Average, which throws on an empty sequence.
        /// </summary>
        public static double[] RemoveAverage(this IList<double> vec)
        {
            double[] output = new double[vec.Count];

            if (vec.Count == 0)
            {
                return output;
            }

            double average = vec.Average();

            for (int i = 0; i < output.Length; i++)
            {
                output[i] = vec[i] - average;
            }

            return output;
        }

        public static double CorrelationCoefficient(this IList<double> vec1, IList<double> vec2)
        {
            if (vec1.Count != vec2.Count)
            {
                throw new ArgumentException("The vectors need to be the same size in order to compute the R^2 value");
            }

            // Two or fewer points are reported as perfectly correlated, with nothing computed.
            if (vec1.Count <= 2)
            {
                return 1.0;
            }

            double denom = vec1.Count - 1.0;

            double[] normalizedVec1 = vec1.RemoveAverage();
            double[] normalizedVec2 = vec2.RemoveAverage();

            var mat = Matrix<double>.Build.Dense(vec1.Count, 2);
            for (int i = 0; i < vec1.Count; i++)
            {
                mat[i, 0] = normalizedVec1[i];
                mat[i, 1] = normalizedVec2[i];
            }

            // For centred columns a and b this gives [[Σa², Σab],[Σab, Σb²]]; the scaling by denom
            // that follows cancels in the final ratio.
            var m = mat.TransposeThisAndMultiply(mat);
            m = m.Multiply(denom);

            double std1 = System.Math.Sqrt(m[0, 0]);
            double std2 = System.Math.Sqrt(m[1, 1]);

            // some fancy stuff we're doing here to just make it all work out in C#
            double dd = std1 * std1;
            double ds = std1 * std2;
            double sd = std2 * std1;
            double ss = std2 * std2;

            m[0, 0] /= dd;
            m[0, 1] /= ds;
            m[1, 0] /= sd;
            m[1, 1] /= ss;

            // The off-diagonal entry equals Σab/√(Σa²·Σb²). For example, {1,2,3} and {2,4,6} give
            // 8/(2·4) = 1. A constant vector makes a root zero and yields NaN.
            return m[0, 1];
        }
    }

}
