/*
 * A measured-to-calibrated BSE pair given directly as two numbers, usable wherever an
 * IBseCalibrationEntry is taken but no reference standard exists.
 */
namespace Rendario.Applications.NanoMineral.BasicTypes.Models.BseCalibration
{
    public class BseCalibrationMapping : IBseCalibrationEntry
    {
        public BseCalibrationMapping(double measuredBsePercent, double calibratedBsePercent)
        {
            MeasuredBsePercent = measuredBsePercent;
            CalibratedBsePercent = calibratedBsePercent;
        }

        public double MeasuredBsePercent { get; }
        public double CalibratedBsePercent { get; }
    }
}
