/*
 * The legacy counterpart of SystemCalibration. The base gets null for the Mn FWHM value and a
 * legacy spectral-engine configuration instead, which is read back together with the count-rate
 * calibration through IEdsSystemCalibration.
 */
namespace Rendario.Applications.NanoMineral.BasicTypes
{
    public class SystemCalibrationLegacy : MeasurementEdsCalibration
    {
        public SystemCalibrationLegacy(double countRateCalibration, ISystemLegacyConfiguration spectralEngineCalibration)
            : base(null, countRateCalibration, spectralEngineCalibration)
        { }

        public double CountRateCalibration => ((IEdsSystemCalibration)this).CountRateCalibration;

        public ISystemLegacyConfiguration SpectralEngineCalibration => ((IEdsSystemCalibration)this).SpectralEngineCalibration;
    }
}
