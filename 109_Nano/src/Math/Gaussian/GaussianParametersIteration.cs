/*
 * Holds the state of one step of a Gaussian peak fit: the peak parameters, P0 and P1, an iteration
 * counter, and a distance from the solution that starts at double.MaxValue.
 */
using System;

namespace Nano.Math.Gaussian
{
    internal class GaussianParametersIteration
    {
        public GaussianParameters PeakParameters;

        public double P0, P1;

        public int Iteration;

        public double DistanceFromSolution = double.MaxValue;


        public GaussianParametersIteration(GaussianParameters initialValues, double p0, double p1)
        {
            // Builds a new GaussianParameters from the four values instead of keeping
            // initialValues, so later edits to this iteration do not change the caller's object.
            this.PeakParameters = new GaussianParameters(initialValues.A, initialValues.Mu, initialValues.Sigma,
                 initialValues.R2);

            this.P0 = p0;
            this.P1 = p1;

            this.Iteration = 0;
        }

        internal void Clear()
        {
            // Sets the fit values to NaN; R2 and Iteration keep their old values.
            this.PeakParameters.A = PeakParameters.Mu = PeakParameters.Sigma = P0 = P1 = DistanceFromSolution = double.NaN;
        }

        internal void CopyFrom(GaussianParametersIteration other)
        {
            // Copies into this instance's own PeakParameters rather than taking other's reference.
            PeakParameters.CopyFrom(other.PeakParameters);

            this.P0 = other.P0;
            this.P1 = other.P1;

            this.DistanceFromSolution = other.DistanceFromSolution;
            this.Iteration = other.Iteration;
        }
    }
}
