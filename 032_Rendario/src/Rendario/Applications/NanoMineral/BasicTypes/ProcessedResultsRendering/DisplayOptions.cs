namespace Rendario.Applications.NanoMineral.BasicTypes.ProcessedResultsRendering
{
    /// <summary>
    /// How processed results are shown.
    /// </summary>
    public class DisplayOptions
    {
    }
}
