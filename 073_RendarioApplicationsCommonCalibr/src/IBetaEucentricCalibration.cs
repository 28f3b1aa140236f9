/*
 * Declares read, write and presence check of the beta holder eucentric calibration. The
 * calibration is exchanged as a whole BetaEucentricFitData, and neither accessor takes an imaging
 * context.
 */
using Rendario.Applications.Common.Types;

namespace Rendario.Applications.Common.CalibrationsAccess
{
    /// <summary>
    /// The beta (holder) eucentric calibration.
    /// </summary>
    public interface IBetaEucentricCalibration
    {
        BetaEucentricFitData GetBetaHolderCalibration();

        void SetBetaHolderCalibration(BetaEucentricFitData calibration);

        bool IsCalibrated();
    }
}
