/*
 * Plain data holder for a fit result: calibration values, an offset, an angle, fit and maximum
 * errors, an iteration count and a list of per-point size deltas.
 */
using System.Collections.Generic;
using System.Drawing;

namespace Rendario.Applications.Common.Types
{
    public class BetaEucentricFitData
    {
        public int NumIterations { get; set; }
        public double ZCalibration { get; set; }
        public double XOffset { get; set; }
        public double Theta { get; set; }
        public double AlphaCalibration { get; set; }
        public double BetaCalibration { get; set; }
        public double FitError { get; set; }
        public double MaxError { get; set; }
        /// <summary>
        /// Stays null unless a caller assigns a list.
        /// </summary>
        public List<SizeF> Deltas { get; set; }

        public override string ToString()
        {
            // Deltas is left out, and Theta comes after BetaCal instead of in property order.
            return string.Format("Zcal {0} XOffset {1} AlphaCal {2} BetaCal {3} Theta {4} FitError {5} MaxError {6} Iterations {7}",
                                 ZCalibration, XOffset, AlphaCalibration, BetaCalibration, Theta, FitError, MaxError, NumIterations);
        }
    }
}
