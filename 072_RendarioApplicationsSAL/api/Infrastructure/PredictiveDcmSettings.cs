// Class of the microscope access layer that no part holds; its members are the ones its callers use.
using System;

namespace Rendario.Applications.SAL.Infrastructure
{
    /// <summary>
    /// Configured fit of the predictive drift correction: polynomial order, minimum fit window and
    /// the weights of the three newest drift samples.
    /// </summary>
    [Serializable]
    public class PredictiveDcmSettings
    {
        public int PolynomialFitOrder { get; set; }

        public double MinimumFitWindowTime { get; set; }

        public int MinimumFitWindowExtraPoints { get; set; }

        public int RelativeWeightingLastPoint { get; set; }

        public int RelativeWeightingSecondToLastPoint { get; set; }

        public int RelativeWeightingThirdToLastPoint { get; set; }
    }
}
