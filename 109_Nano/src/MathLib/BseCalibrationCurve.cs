/*
 * Polynomial calibration curve that turns a measured BSE pixel value into a calibrated one. The
 * value is converted to a percentage, passed through the fitted polynomial, clamped to 0–100 and
 * converted back to the same bit depth.
 */
using Nano.Math;
using Nano.Utils.Common.MathHelpers;

namespace Nano.MathLib
{
    public class BseCalibrationCurve : PolynomialCurve, IBseCalibrationCurve
    {
        /// <summary>
        /// Internal, so outside the assembly curves come from BseCalibrationCurveFactory, which
        /// supplies measured percentages as x and calibrated percentages as y.
        /// </summary>
        internal BseCalibrationCurve(double[] x, double[] y, int polynomialOrder)
            :base(x, y, polynomialOrder) { }

        public byte GetCalibratedBse8Bit(byte measuredBse)
        {
            var measuredAsPercent = DoublePercentage.From8Bit(measuredBse);
            // The input must be a percentage, matching the measured-percentage x values the curve
            // was fitted on.
            var resultingPercentage = this.Evaluate(measuredAsPercent);

            // sanity check - don't allow values outside of [0,100]
            if (resultingPercentage < 0) resultingPercentage = 0;
            if (resultingPercentage > 100) resultingPercentage = 100;

            // convert back to a byte
            return DoublePercentage.To8Bit(resultingPercentage);
        }

        /// <summary>
        /// Same path as the 8-bit version, using the 16-bit percentage conversions at both ends.
        /// </summary>
        public ushort GetCalibratedBse16Bit(ushort measuredBse)
        {
            var measuredAsPercent = DoublePercentage.From16Bit(measuredBse);
            var resultingPercentage = this.Evaluate(measuredAsPercent);

            // sanity check - don't allow values outside of [0,100]
            if (resultingPercentage < 0) resultingPercentage = 0;
            if (resultingPercentage > 100) resultingPercentage = 100;

            // convert back to a ushort
            return DoublePercentage.To16Bit(resultingPercentage);
        }
    }
}
