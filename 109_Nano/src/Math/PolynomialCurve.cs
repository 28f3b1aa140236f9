/*
 * Fits y against x with a least-squares polynomial through MathNet and keeps the coefficients, so
 * Evaluate can map any input onto the fitted curve.
 */
using MathNet.Numerics;
using System;

namespace Nano.Math
{
    public class PolynomialCurve
    {
        private readonly double[] _x, _y;
        private readonly double[] _polynomial;

        public PolynomialCurve(double[] x, double[] y, int polynomialOrder)
        {
            if (x.Length != y.Length)
            {
                throw new ArgumentException($"X and Y must have the same length - you supplied {x.Length} and {y.Length}");
            }

            if (x.Length < 2)
            {
                throw new ArgumentException("You must supply 2 or more points to fit a curve");
            }

            // An order of n−1 or less leaves at most as many coefficients as points, and order n−1
            // passes through every point.
            if (polynomialOrder >= x.Length)
            {
                throw new ArgumentException("polynomialOrder", $"The polynomial order ({polynomialOrder}) must be in the range 2-{x.Length - 1}");
            }

            this._x = x;
            this._y = y;

            // Coefficients come back lowest power first, which is the order Polynomial.Evaluate
            // expects.
            this._polynomial = Fit.Polynomial(this._x, this._y, polynomialOrder, MathNet.Numerics.LinearRegression.DirectRegressionMethod.NormalEquations);
        }

        public double Evaluate(double input)
        {
            return Polynomial.Evaluate(input, this._polynomial);
        }
    }
}
