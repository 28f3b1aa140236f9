/*
 * Holds a Gaussian's area A, centre Mu and width Sigma together with the R² of the fit that
 * produced them. The holder is mutable, so the fitting code and its callers adjust the values in
 * place, for example when converting from channels to energy.
 */
namespace Nano.Math.Gaussian
{
    using System;
    using JetBrains.Annotations;

    public sealed class GaussianParameters
    {
        public double A { get; set; }
        public double Mu { get; set; }
        public double Sigma { get; set; }

        public double R2 { get; set; }

        public GaussianParameters( double a, double mu, double sigma, double r2 )
        {
            A = a;
            Mu = mu;
            Sigma = sigma;

            R2 = r2;
        }

        public GaussianParameters() : this( 0, 0, 0, 0 )
        {
        }

        /// <summary>
        /// Evaluates the stored Gaussian with no line term.
        /// </summary>
        public double Value( double x ) => Gaussian.Value( x, A, Mu, Sigma );

        internal void CopyFrom( [NotNull] GaussianParameters other )
        {
            A = other.A;
            Mu = other.Mu;
            Sigma = other.Sigma;

            R2 = other.R2;
        }

        /// <summary>
        /// R² is shown multiplied by 100, as a percentage.
        /// </summary>
        public override string ToString() => $"mu: {Math.Round(Mu, 3)}, sigma: {Math.Round(Sigma, 2)}, A: {Math.Round(A, 1)} (R^2={Math.Round(R2*100, 5)})";
    }
}
