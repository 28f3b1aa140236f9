/*
 * Pairs a BSE level measured on a reference standard with that standard's known level. The
 * calibrated value is read through from the standard rather than stored.
 */
namespace Rendario.Applications.NanoMineral.BasicTypes.Models.BseCalibration
{
    /// <summary>
    /// The BSE level measured on a reference standard.
    /// </summary>
    public class BseCalibrationEntry : IBseCalibrationEntry
    {
        public BseCalibrationEntry(BseCalibrationStandard reference, double measuredBsePercent)
        {
            Reference = reference;
            MeasuredBsePercent = measuredBsePercent;
        }

        public BseCalibrationStandard Reference { get; }
        public double MeasuredBsePercent { get; }
        /// <summary>
        /// Read from Reference on each access, so a null reference throws here rather than in the
        /// constructor.
        /// </summary>
        public double CalibratedBsePercent => Reference.CalibratedBsePercent;
    }
}
