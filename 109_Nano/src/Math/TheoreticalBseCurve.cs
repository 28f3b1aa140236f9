namespace Nano.Math
{
    /// <summary>
    /// Polynomial curve mapping theoretical BSE values to measured BSE values.
    /// </summary>
    public class TheoreticalBseCurve : PolynomialCurve, ITheoreticalBseCurve
    {
        public TheoreticalBseCurve(double[] x, double[] y, int polynomialOrder)
            : base(x, y, polynomialOrder) { }

        /// <summary>
        /// Formula, then theoretical BSE, then the value the fitted curve expects the instrument to
        /// measure.
        /// </summary>
        public double GetExpectedBseValueForMaterial(string materialChemicalFormula)
        {
            double estimatedBse = TheoreticalBseCurveFactory.GetEstimatedBseForMaterial(materialChemicalFormula);
            return this.Evaluate(estimatedBse);
        }
    }
}
