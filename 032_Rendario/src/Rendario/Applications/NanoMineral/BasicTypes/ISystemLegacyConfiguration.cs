namespace Rendario.Applications.NanoMineral.BasicTypes
{
    /// <summary>
    /// The coefficients of the legacy spectral engine calibration; NaN marks an unset one.
    /// </summary>
    public interface ISystemLegacyConfiguration
    {
        double A { get; }
        double B { get; }
        double C { get; }
        double D { get; }
        double E { get; }
    }
}
