/*
 * Fits a Gaussian peak, optionally on top of a straight line, to sampled (x, y) data by
 * Gauss-Newton iteration. Gaussian supplies the model values and GaussianDerivatives the partial
 * derivatives that fill the Jacobian. GaussianFit estimates starting parameters from weighted
 * moments of the data, then repeatedly builds the Jacobian, solves for a parameter step with a
 * pseudo-inverse and applies it, keeping the iteration with the smallest summed absolute residual.
 * A NaN p0 is the shared signal that no line term is fitted, which shrinks the Jacobian from five
 * rows to three. The result carries an R² score and a FWHM derived from sigma.
 */
namespace Nano.Math.Gaussian
{
    using System;
    using JetBrains.Annotations;
    using MathNet.Numerics.LinearAlgebra;

    public static class Gaussian
    {
        /// <summary>
        /// Gaussian scaled so that a is its area, not its height: dividing by sigma·√(2π)
        /// normalises the curve. With a = 1, mu = 0, sigma = 1 it gives about 0.3989 at x = 0.
        /// </summary>
        public static double Value( double x, double a, double mu, double sigma ) => a * Math.Exp( -PowerFunctions.sqr( x - mu ) / ( 2 * PowerFunctions.sqr( sigma ) ) ) / ( sigma * Math.Sqrt( 2 * Math.PI ) );

        /// <summary>
        /// A NaN p0 means "no polynomial", and p1 is then ignored. Otherwise the line p0 + p1·x is
        /// added to the Gaussian.
        /// </summary>
        public static double ValueWithPolynomial( double x, double a, double mu, double sigma, double p0, double p1 )
        {
            double value = Value( x, a, mu, sigma );
            if ( !double.IsNaN( p0 ) )
            {
                value += ( p0 + p1 * x );
            }

            return value;
        }
    }

    public static class GaussianDerivatives
    {
        /// <summary>
        /// Value is linear in a, so its partial derivative with respect to a is just the same curve
        /// with a = 1.
        /// </summary>
        public static double dGaussiandA( double x, double mu, double sigma )
        {
            return Gaussian.Value( x, 1, mu, sigma );
        }

        /// <summary>
        /// Partial derivative with respect to mu: the exponent contributes (x − mu)/sigma², which
        /// together with the 1/sigma normalisation gives the sigma³ in the denominator.
        /// </summary>
        public static double dGaussiandMU( double x, double a, double mu, double sigma )
        {
            return a * ( x - mu ) * Math.Exp( -PowerFunctions.sqr( x - mu ) / ( 2 * PowerFunctions.sqr( sigma ) ) ) / ( PowerFunctions.cube( sigma ) * Math.Sqrt( 2 * Math.PI ) );
        }

        /// <summary>
        /// Partial derivative with respect to sigma, by the product rule. The first term comes from
        /// the exponent, (x − mu)²/sigma³ times the 1/sigma normalisation. The subtracted term
        /// comes from differentiating the 1/sigma factor itself.
        /// </summary>
        public static double dGaussiandSIGMA( double x, double a, double mu, double sigma )
        {
            double firstTerm = a * PowerFunctions.sqr( x - mu ) / ( Math.Sqrt( 2 * Math.PI ) * ( PowerFunctions.power4( sigma ) ) ) * Math.Exp( -PowerFunctions.sqr( x - mu ) / ( 2 * PowerFunctions.sqr( sigma ) ) );
            double secondMinusTerm = a / ( Math.Sqrt( ( 2 * Math.PI ) ) * ( PowerFunctions.sqr( sigma ) ) ) * Math.Exp( -PowerFunctions.sqr( x - mu ) / ( 2 * PowerFunctions.sqr( sigma ) ) );

            return firstTerm - secondMinusTerm;
        }

        /// <summary>
        /// BuildJacobian calls this with n = 1 for the row of the slope coefficient p1.
        /// </summary>
        public static double polynomialDerivative( double x, int n )
        {
            return PowerFunctions.powerN( x, n );
        }
    }

    public static class GaussianFit
    {
        /// <summary>
        /// 2·√(2·ln 2) ≈ 2.3548, the ratio between a Gaussian's full width at half maximum and its
        /// sigma.
        /// </summary>
        private static double SCALE = 2 * Math.Sqrt( 2 * Math.Log( 2.0 ) );

        /// <summary>
        /// Both line terms start as NaN, so the fit uses only the three Gaussian parameters and a
        /// three-row Jacobian.
        /// </summary>
        public static bool FitGaussianToPeak( [NotNull] Vector<double> y, [NotNull] Vector<double> x,
            out GaussianParameters gaussianPeakParameters, out double fwhm )
        {
            double gradient, offset;
            gradient = offset = double.NaN;

            return FitGaussianToPeak( y, x, out gaussianPeakParameters, out fwhm, ref gradient, ref offset );
        }

        public static bool FitGaussianToPeak( double[] y, double[] x, out GaussianParameters gaussianPeakParameters )
        {
            return FitGaussianToPeak( Vector<double>.Build.Dense( y ), Vector<double>.Build.Dense( x ), out gaussianPeakParameters, out var _ );
        }

        /// <summary>
        /// Zero-initialised line terms switch on the five-parameter fit. offset is passed as p0,
        /// the constant term, and gradient as p1, the slope. The fitted values come back through
        /// these out parameters.
        /// </summary>
        public static bool FitGaussianPolynomialToPeak( double[] y, double[] x,
            out GaussianParameters gaussianPeakParameters, out double gradient, out double offset )
        {
            gradient = offset = 0;

            return FitGaussianToPeak( Vector<double>.Build.Dense( y ), Vector<double>.Build.Dense( x ), out gaussianPeakParameters, out var _, ref offset, ref gradient );
        }

        /// <summary>
        /// Returns false when an iteration step produces NaN, which includes a negative sigma. In
        /// that case fwhm is 0 and the out parameters keep whatever the last step left in them. On
        /// success, gaussianPeakParameters, p0 and p1 hold the best iteration rather than the last
        /// one.
        /// </summary>
        private static bool FitGaussianToPeak( [NotNull] Vector<double> y, [NotNull] Vector<double> x,
            out GaussianParameters gaussianPeakParameters, out double fwhm, ref double p0, ref double p1 )
        {
            gaussianPeakParameters = EstimateInitialGaussianParameters( y, x, ref p0, ref p1 );

            GaussianParametersIteration currentParameters = new GaussianParametersIteration( gaussianPeakParameters, p0, p1 );
            GaussianParametersIteration bestParameters = new GaussianParametersIteration( gaussianPeakParameters, p0, p1 );

            bool skipPolynomial = double.IsNaN( p0 );
            // One Jacobian row per fitted parameter (A, mu, sigma, and optionally p0, p1) and one
            // column per sample. BuildJacobian rejects any other shape.
            int numberFoRowsInJacobian = skipPolynomial ? 3 : 5;
            Matrix<double> jacobian = Matrix<double>.Build.Dense( numberFoRowsInJacobian, x.Count );
            double previousDistance = double.MaxValue;

            // At most 100 Gauss-Newton steps. The Jacobian is rebuilt at the current parameters
            // each time because the Gaussian is nonlinear in mu and sigma.
            for ( int i = 0 ; i < 100 ; ++i )
            {
                currentParameters.Iteration = i;
                bool isSkipPolynomialEstimate = double.IsNaN( p0 );
                BuildJacobian( jacobian, x, currentParameters.PeakParameters.A, currentParameters.PeakParameters.Mu, currentParameters.PeakParameters.Sigma, isSkipPolynomialEstimate );

                double delta = UpdateSolution( jacobian, x, y, ref currentParameters, ref bestParameters );
                if ( double.IsNaN( delta ) )
                {
                    fwhm = 0;
                    return false;
                }
                // Stop when the step is negligible, when it has grown to more than four times the
                // previous step (for example 0.5 followed by 2.1, a sign of divergence), or when
                // the step equals MaxValue. UpdateSolution returns 0 when it gives up, which also
                // ends the loop through the first test.
                if ( delta < 1e-12 || Math.Abs( previousDistance ) < Math.Abs( delta / 4.0 ) || delta == double.MaxValue )
                {
                    break;
                }

                previousDistance = delta;
            }

            // The best iteration is reported instead of the last one, because the final step may
            // have moved away from the minimum.
            gaussianPeakParameters = bestParameters.PeakParameters;
            p0 = bestParameters.P0;
            p1 = bestParameters.P1;

            gaussianPeakParameters.R2 = ComputeR2( y, x, gaussianPeakParameters, p0, p1 );
            fwhm = GetFwHm( bestParameters.PeakParameters.Sigma );

            return true;
        }

        /// <summary>
        /// Count-weighted mean of x, used as the starting mu. Example: x = {1, 2, 3}, y = {1, 2, 1}
        /// gives 8 / 4 = 2. An all-zero y divides by zero.
        /// </summary>
        private static double EstimateInitialAverage( [NotNull] Vector<double> y, [NotNull] Vector<double> x )
        {
            //
            // This is total number of counts in the channel we're looking at
            //
            double totalSum = y.Sum();

            //
            // this computes the center but weighting higher counts -- which is the (discrete) approach to computing the average
            // 
            double weightedSum = 0;
            for ( int i = 0 ; i < x.Count ; ++i )
            {
                weightedSum += x[i] * y[i];
            }

            return weightedSum / totalSum;
        }

        [NotNull]
        private static GaussianParameters EstimateInitialGaussianParameters( Vector<double> y, Vector<double> x, ref double p0, ref double p1 )
        {
            GaussianParameters result = new GaussianParameters();

            result.Mu = EstimateInitialAverage( y, x );

            // The sample spacing is taken from the first two points and assumed uniform; a single
            // point uses 1. Total counts times spacing approximates the area, which is the meaning
            // of A in Gaussian.Value. For x = {1, 2, 3}, y = {1, 2, 1} this gives A = 4.
            double dx = x.Count > 1 ? x[1] - x[0] : 1;
            result.A = y.Sum() * dx;

            result.Sigma = EstimateStandardDeviation( y, x, result.A, result.Mu );

            // A non-NaN p0 only marks the line fit as active. The starting line is flat at zero
            // whatever the caller passed.
            if ( !double.IsNaN( p0 ) )
            {
                p0 = p1 = 0;
            }

            result.R2 = ComputeR2( y, x, result, p0, p1 );

            return result;
        }

        /// <summary>
        /// Coefficient of determination: one minus the squared fit error divided by the squared
        /// spread of y. A NaN p0 is treated as a zero line, so the Gaussian-only model is scored.
        /// </summary>
        private static double ComputeR2( Vector<double> y, Vector<double> x, GaussianParameters gaussianPeakParameters, double p0, double p1 )
        {
            if ( double.IsNaN( p0 ) )
            {
                p0 = p1 = 0;
            }
            Vector<double> fit = BuildGaussianPlusLine( x, gaussianPeakParameters.A, gaussianPeakParameters.Mu, gaussianPeakParameters.Sigma, p0, p1 );
            // The spread term measures y against the mean of the fitted curve's values.
            double averageValue = fit.Sum() / fit.Count;

            double fitErrorSum = 0;
            double sumSquaredErrorSum = 0;

            for ( int i = 0 ; i < x.Count ; ++i )
            {
                double fitError = y[i] - fit[i];
                fitErrorSum += PowerFunctions.sqr( fitError );              // squared error

                double errorAroundMean = y[i] - averageValue;
                sumSquaredErrorSum += PowerFunctions.sqr( errorAroundMean );
            }

            // If every y equals that mean, the denominator is zero and the result is infinite or
            // NaN.
            return 1 - fitErrorSum / sumSquaredErrorSum;
        }

        /// <summary>
        /// Count-weighted standard deviation about mu. Continuing the example with mu = 2: the
        /// weighted squared distances sum to 1 + 0 + 1 = 2, and √2 / √4 ≈ 0.707. Parameter a is not
        /// used.
        /// </summary>
        private static double EstimateStandardDeviation( [NotNull] Vector<double> y, [NotNull] Vector<double> x, double a, double mu )
        {
            //
            // From: https://en.wikipedia.org/wiki/Standard_deviation
            //
            double weightedSquaredDistanceSum = 0;

            for ( int i = 0 ; i < x.Count ; ++i )
            {
                weightedSquaredDistanceSum += y[i] * PowerFunctions.sqr( x[i] - mu );
            }

            return Math.Sqrt( weightedSquaredDistanceSum ) / Math.Sqrt( y.Sum() );
        }

        [NotNull]
        private static Vector<double> BuildGaussianPlusLine( [NotNull] Vector<double> x, double a, double mu, double sigma, double p0, double p1 )
        {
            double[] estimates = new double[x.Count];
            for ( int i = 0 ; i < x.Count ; ++i )
            {
                estimates[i] = Gaussian.ValueWithPolynomial( x[i], a, mu, sigma, p0, p1 );
            }

            return Vector<double>.Build.Dense( estimates );
        }

        /// <summary>
        /// Fills the Jacobian in place, so one matrix allocated by the caller is reused on every
        /// iteration. Row r holds the derivative with respect to parameter r, evaluated at each
        /// sample in column i.
        /// </summary>
        private static void BuildJacobian( Matrix<double> matrix, [NotNull] Vector<double> x, double a, double mu, double sigma, bool skipPolynomial )
        {
            int numberOfRowsInJacobian = skipPolynomial ? 3 : 5;

            if ( matrix.RowCount != numberOfRowsInJacobian )
            {
                throw new ArgumentException( $"Matrix size ({matrix.RowCount}) doesn't match the data size {numberOfRowsInJacobian}", nameof(matrix) );
            }

            if ( matrix.ColumnCount != x.Count )
            {
                throw new ArgumentException( "Matrix height should be 6 - 3 for Gaussian and 3 for polynomial" );
            }

            for ( int i = 0 ; i < x.Count ; ++i )
            {
                double xi = x[i];

                double dA = GaussianDerivatives.dGaussiandA( xi, mu, sigma );
                double dMu = GaussianDerivatives.dGaussiandMU( xi, a, mu, sigma );
                double dSigma = GaussianDerivatives.dGaussiandSIGMA( xi, a, mu, sigma );

                matrix[0, i] = dA;
                matrix[1, i] = dMu;
                matrix[2, i] = dSigma;

                if ( !skipPolynomial )
                {
                    // The derivative of p0 + p1·x with respect to p0 is 1 at every sample.
                    matrix[3, i] = 1;
                    matrix[4, i] = GaussianDerivatives.polynomialDerivative( xi, 1 );
                }
            }
        }

        /// <summary>
        /// Performs one Gauss-Newton step on currentParameters. It returns the summed magnitude of
        /// the step, 0 to signal giving up, or NaN on failure. bestParameters is updated when the
        /// residual at the current (pre-step) parameters beats the best so far.
        /// </summary>
        private static double UpdateSolution( [NotNull] Matrix<double> jacobian, [NotNull] Vector<double> x, [NotNull] Vector<double> y,
            ref GaussianParametersIteration currentParameters, ref GaussianParametersIteration bestParameters )
        {
            // The Jacobian is parameters × samples, so multiplying it by its own transpose gives
            // the square normal matrix (3×3 or 5×5). The pseudo-inverse below still yields a step
            // when that matrix is singular.
            Matrix<double> jTj = jacobian.TransposeAndMultiply( jacobian );
            Vector<double> estimate = BuildGaussianPlusLine( x, currentParameters.PeakParameters.A, currentParameters.PeakParameters.Mu, currentParameters.PeakParameters.Sigma, currentParameters.P0, currentParameters.P1 );
            // y now holds the residuals, data minus model, and is used both for the distance and
            // as the right-hand side of the step.
            y = y.Subtract( estimate );

            //
            // We minimize the distance between ideal and actual position/intensity induced by our iteration -- looking for the best iteration.
            // NOTE: we copy rather than leave a pointer there because we may modify the Vectors after they have been stored as the "best parameters" thus far,
            // and this would blow up. C'est la vie I suppose...
            //
            bool copyCurrentParameters = false;

            // The distance is the L1 norm of the residuals, the sum of their absolute values.
            currentParameters.DistanceFromSolution = y.SumMagnitudes();
            if ( currentParameters.DistanceFromSolution < bestParameters.DistanceFromSolution )
            {
                copyCurrentParameters = true;
            }
            else if ( ( currentParameters.Iteration - bestParameters.Iteration ) > 20 )
            {
                // More than 20 iterations without improving on the best residual ends the fit.
                return 0;           // giving up
            }

            Vector<double> jTy = jacobian.Multiply( y );
            Vector<double> deltaEstimates = jTj.PseudoInverse().Multiply( jTy );
            if ( deltaEstimates == null )
            {
                currentParameters.Clear();
                return double.NaN;
            }

            // The copy happens before the step is applied, so the best record holds exactly the
            // parameters whose residual was just measured.
            if ( copyCurrentParameters )
            {
                bestParameters.CopyFrom( currentParameters );
            }

            currentParameters.PeakParameters.A += deltaEstimates[0];
            currentParameters.PeakParameters.Mu += deltaEstimates[1];
            currentParameters.PeakParameters.Sigma += deltaEstimates[2];

            // Steps 3 and 4 exist only when the Jacobian has five rows, which follows the same NaN
            // test on p0.
            if ( !double.IsNaN( currentParameters.P0 ) )
            {
                currentParameters.P0 += deltaEstimates[3];
                currentParameters.P1 += deltaEstimates[4];
            }

            // A negative sigma has no meaning for the peak, so the fit is abandoned and the caller
            // returns false.
            if ( currentParameters.PeakParameters.Sigma < 0 )
            {
                return double.NaN;
            }

            return deltaEstimates.SumMagnitudes();
        }

        /// <summary>
        /// Converts sigma to FWHM and back: sigma = 2 gives FWHM ≈ 4.71 in the same units.
        /// </summary>
        public static double GetFwHm( double sigma ) => SCALE * sigma;

        public static double GetSigma( double fwhm ) => fwhm / SCALE;
    }
}
