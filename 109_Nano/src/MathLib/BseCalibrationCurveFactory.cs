using System;
using System.Collections.Generic;
using System.Linq;
using Nano.Utils.Common.MathHelpers;
using Rendario.Applications.NanoMineral.BasicTypes.Models.BseCalibration;
using Rendario.Applications.NanoMineral.BasicTypes.Models;

namespace Nano.MathLib
{
    /// <summary>
    /// Provides the static methods used to compute a BseCalibrationCurve.
    /// </summary>
    public static class BseCalibrationCurveFactory
    {
        /// <summary>
        /// Method which computes a calibration curve for the provided voltage curve mapping
        /// BSE voltages to calibrated BSE numbers.
        /// </summary>
        /// <param name="measuredValues"> Series of x,y points representing measured BSE vs. expected BSE </param>
        /// <param name="polynomialOrder"> The polynomial order for calibration. 
        /// Do not exceed number of standards minus one. </param>
        /// <returns></returns>
        public static IBseCalibrationCurve ComputeCalibrationCurve(IEnumerable<IBseCalibrationEntry> measuredValues, int polynomialOrder)
        {
            // The range check runs before the count check, so an out-of-range entry is reported
            // even when too few points are supplied.
            if (measuredValues.Any(n => n.MeasuredBsePercent < 0 || n.MeasuredBsePercent > 100))
            {
                throw new ArgumentOutOfRangeException("Some BSE data measured was out of range");
            }

            // A single point cannot define a curve. Passing an order of Count-1 gives an exact
            // interpolating fit through every standard.
            if (measuredValues.Count() <= 1)
            {
                throw new ArgumentException("measuredValues", "You must supply 2 or more measured values");
            }

            List<BseCalibrationMapping> attenuatedMappings = new List<BseCalibrationMapping>();
            foreach (IBseCalibrationEntry mapping in measuredValues)
            {
                // Entries are copied into mappings so that both public overloads share one
                // construction path.
                attenuatedMappings.Add(new BseCalibrationMapping(mapping.MeasuredBsePercent, mapping.CalibratedBsePercent));
            }

            // Return vesion that uses mappings
            return CreateBseCalibrationCurve(attenuatedMappings, polynomialOrder);
        }

        /// <summary>
        /// Actual constructor function. Will attempt to create and return a BseCalibrationCurve
        /// </summary>
        /// <param name="calibrationReferences"> The BSE calibration references to use in the execution. </param>
        /// <param name="polynomialOrder"> The polynomial order to use. </param>
        /// <returns></returns>
        private static IBseCalibrationCurve CreateBseCalibrationCurve(IEnumerable<BseCalibrationMapping> calibrationReferences,
            int polynomialOrder)
        {
            // Measured values become x and calibrated values become y, since Evaluate in
            // BseCalibrationCurve passes a measured percentage in as x.
            List<Tuple<double, double>> bseCalibrationRefs = calibrationReferences
                .Select(o => new Tuple<double, double>(o.MeasuredBsePercent, o.CalibratedBsePercent))
                .ToList();

            return new BseCalibrationCurve(bseCalibrationRefs.Select(o => o.Item1).ToArray(),
                bseCalibrationRefs.Select(o => o.Item2).ToArray(), polynomialOrder);
        }

        /// <summary>
        /// Computes a calibration curve for using with color data. Simply supplies a default polynomial order
        /// argument.
        /// </summary>
        /// <param name="bseCalibrationMappings"> The BSE mappings to use for calibration. </param>
        /// <returns></returns>
        public static IBseCalibrationCurve ComputeCalibrationCurveFromBseCalibrationMappings(IEnumerable<BseCalibrationMapping> bseCalibrationMappings)
        {
            if (bseCalibrationMappings.Any(n => n.MeasuredBsePercent < 0 || n.MeasuredBsePercent > 100))
            {
                throw new ArgumentOutOfRangeException("Some BSE data measured was out of range");
            }

            if (bseCalibrationMappings.Count() <= 1)
            {
                throw new ArgumentException("bseCalibrationMappings", "You must supply 2 or more measured values");
            }

            // The order is always set to Count-1: 3 mappings give a quadratic that passes through
            // all three points exactly.
            int polynomialOrder = bseCalibrationMappings.Count() - 1;
            return CreateBseCalibrationCurve(bseCalibrationMappings, polynomialOrder);
        }

        /// <summary>
        /// Computes a calibration curve using the default polynomial order.
        /// </summary>
        /// <param name="measuredValues"> The measured pixel values to work with. </param>
        /// <returns></returns>
        public static IBseCalibrationCurve ComputeCalibrationCurve(IEnumerable<IBseCalibrationEntry> measuredValues)
        {
            // There is no check before the count is used, so fewer than 2 values give an order of
            // 0 or less; the overload called next then rejects them.
            int polynomialOrder = measuredValues.Count() - 1;
            return ComputeCalibrationCurve(measuredValues, polynomialOrder);
        }

        /// <summary>
        /// See individual members.
        /// </summary>
        public enum BseCalibrationValidationChecks
        {
            /// <summary>
            /// Validation succeeded.
            /// </summary>
            Success,

            /// <summary>
            /// One of the standards was mislabelled and is a higher or lower standard than the user claims.
            /// </summary>
            MislabelledStandard,

            /// <summary>
            /// One of the standards is mislabelled, and is actually the pure black one.
            /// </summary>
            StandardClampedToBlack,

            /// <summary>
            /// One of the standards is mislabelled, and is actually the pure white one.
            /// </summary>
            StandardClampedToWhite

        }

        /// <summary>
        /// Helper function to make sure users have not selected a standard that has clamped to 0% or 100% values
        /// which would prevent a working calibration curve from being generated.
        /// </summary>
        /// <returns> Success on success; anything else means the structure is probably invalid. </returns>
        public static BseCalibrationValidationChecks ValidateIfUserDefinitelyMeasuredIncorrectStandard(IEnumerable<BseCalibrationEntry> entries)
        {
            // Exact 0 or 100 means the detector saturated, and a clamped standard carries no
            // usable calibration information.
            if (entries.Any(e => e.MeasuredBsePercent == 0))
            {
                return BseCalibrationValidationChecks.StandardClampedToBlack;
            }

            if (entries.Any(e => e.MeasuredBsePercent == 100))
            {
                return BseCalibrationValidationChecks.StandardClampedToWhite;
            }

            // check for the first pixel being a higher percentage than the one before.
            // note that these are sorted values, by their reference value, so something has to be odd for this
            // to be thrown
            BseCalibrationEntry[] sortedEntries = entries.OrderBy(e => e.Reference.CalibratedBsePercent).ToArray();
            // With entries sorted by reference brightness, measured values must rise strictly. A
            // tie or a drop means two standards are swapped. For example, references 20/50/80
            // measured as 25/60/55 fail at the last pair.
            for (int i = 0; i < (sortedEntries.Length - 1); i++)
            {
                if (sortedEntries[i].MeasuredBsePercent >= sortedEntries[i + 1].MeasuredBsePercent)
                {
                    return BseCalibrationValidationChecks.MislabelledStandard;
                }
            }

            // otherwise, we're good to go.
            return BseCalibrationValidationChecks.Success;
        }
    }
}
