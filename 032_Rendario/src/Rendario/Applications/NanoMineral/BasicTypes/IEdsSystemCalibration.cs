/*
 * Exposes an EDS system's optional current Mn FWHM, count rate calibration and legacy spectral
 * engine configuration.
 */
namespace Rendario.Applications.NanoMineral.BasicTypes
{
    public interface IEdsSystemCalibration
    {
        double? CurrentMnFwhmKv { get; }
        double CountRateCalibration { get; }
        ISystemLegacyConfiguration SpectralEngineCalibration { get; }
    }
}
