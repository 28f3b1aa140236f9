namespace Rendario.Applications.NanoMineral.BasicTypes.Report
{
    /// <summary>
    /// The BSE grey thresholds for background and porosity; null where not set.
    /// </summary>
    public interface IBseReporting
    {
        BseThreshold PorosityThreshold { get; }
        BseThreshold BackgroundThreshold { get; }
    }
}
