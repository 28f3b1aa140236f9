namespace Rendario.Applications.NanoMineral.BasicTypes.XrayAnalysis
{
    /// <summary>
    /// Settings of the mineral analyser.
    /// </summary>
    public class NanoMineralSettings
    {
    }
}
