using System;
using System.Collections.Generic;
using System.Linq;
using Nano.Utils.Common.QSUtils;


namespace Nano.Math
{
    /// <summary>
    /// Pairs a formula with the BSE value measured on it. Nothing here enforces the [0,1] range
    /// noted on MeasuredBseValue.
    /// </summary>
    public class MeasuredMaterial
    {
        public string MaterialChemicalFormula { get; }

        /// <summary>
        /// Expected to be in the range [0,1]
        /// </summary>
        public double MeasuredBseValue { get; }

        public MeasuredMaterial(string materialChemicalFormula, double measuredBseValue)
        {
            this.MaterialChemicalFormula = materialChemicalFormula;
            this.MeasuredBseValue = measuredBseValue;
        }
    }

    /// <summary>
    /// Factory class for creating statically-defined theoretical BSE curves.
    /// </summary>
    public static class TheoreticalBseCurveFactory
    {
        /// <summary>
        /// Computes a theoretical BSE curve with the specified polynomial order.
        /// </summary>
        /// <param name="measuredMaterials">The set of measurement to use for computing the curve</param>
        /// <param name="polynomialOrder">The polynominal order to use for computing the curve</param>
        /// <returns>The BSE curve</returns>
        public static ITheoreticalBseCurve ComputeTheoreticalBseCurve(IEnumerable<MeasuredMaterial> measuredMaterials, int polynomialOrder)
        {
            if (measuredMaterials.Count() <= 1)
            {
                throw new ArgumentException("measuredMaterials", "You must supply 2 or more measured materials");
            }

            // x is the theoretical BSE from the formula and y is the measured BSE, so the
            // resulting curve predicts a measurement from a theoretical value.
            List<Tuple<double, double>> bseCalibrationRefs = measuredMaterials
                .Select(o => new Tuple<double, double>(GetEstimatedBseForMaterial(o.MaterialChemicalFormula), o.MeasuredBseValue))
                .ToList();

            return new TheoreticalBseCurve(bseCalibrationRefs.Select(o => o.Item1).ToArray(),
                bseCalibrationRefs.Select(o => o.Item2).ToArray(), polynomialOrder);
        }

        /// <summary>
        /// Computes a theoretical BSE curve with a polynomial order that matches the number of
        /// measured materials to get an exact fit.
        /// </summary>
        /// <param name="measuredMaterials">The measured materials to use in the execution.</param>
        /// <returns>The BSE curve</returns>
        public static ITheoreticalBseCurve ComputeTheoreticalBseCurve(IEnumerable<MeasuredMaterial> measuredMaterials)
        {
            // Order Count-1 gives an exact fit through every material. With fewer than 2 materials
            // the overload called next throws.
            int polynomialOrder = measuredMaterials.Count() - 1;
            return ComputeTheoreticalBseCurve(measuredMaterials, polynomialOrder);
        }

        /// <summary>
        /// Returns the estimated (theoretical) BSE value for the specified material.
        /// </summary>
        /// <param name="materialChemicalFormula">The chemical formula for the material.</param>
        /// <returns>The estimated BSE value. Expected to be in the range 0,1</returns>
        public static double GetEstimatedBseForMaterial(string materialChemicalFormula)
        {
            var parser = new ChemicalFormulaParser();
            // Weight fractions are keyed by element. They are re-keyed by atomic number because
            // the backscatter calculation takes a Z-indexed dictionary.
            var parsedFormula = parser.ParseWeightPercentage(materialChemicalFormula);

            var parseResult = new Dictionary<int, double>();
            foreach (var p in parsedFormula)
            {
                // Add throws if two parsed entries share an atomic number.
                parseResult.Add(p.Key.AtomicNumber, p.Value);
            }

            return QSPeriodicTable.GetCalibratedBackscatter(parseResult);
        }

    }
}
