namespace Rendario.Applications.NanoMineral.BasicTypes
{
    /// <summary>
    /// The microscope setup a spectrum is measured under: SEM model, X-ray detector and beam
    /// voltage.
    /// </summary>
    public interface ISemConfiguration
    {
        string SemType { get; }
        string XrayDetector { get; }
        double BeamVoltageKV { get; }
    }
}
