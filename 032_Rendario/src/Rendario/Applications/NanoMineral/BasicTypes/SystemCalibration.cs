/*
 * A calibration holding a Mn FWHM value and a count-rate calibration, with null passed to the base
 * for the legacy configuration. Both values are read back through the base's IEdsSystemCalibration
 * members.
 */
namespace Rendario.Applications.NanoMineral.BasicTypes
{
    public class SystemCalibration : MeasurementEdsCalibration
    {
        public SystemCalibration(double currentMnFwhmKv, double countRateCalibration) : base(currentMnFwhmKv, countRateCalibration, null)
        { }

        public double CurrentMnFwhmKv => ((IEdsSystemCalibration)this).CurrentMnFwhmKv.Value;

        public double CountRateCalibration => ((IEdsSystemCalibration)this).CountRateCalibration;
    }
}
