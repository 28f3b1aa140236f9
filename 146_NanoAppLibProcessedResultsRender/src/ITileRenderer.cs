using Rendario.Applications.NanoMineral.BasicTypes.ProcessedResultsRendering;

namespace NanoAppLib.ProcessedResultsRendering.TileImageProviderUtils
{
    /// <summary>
    /// Sets up how one tile of the processed results is drawn.
    /// </summary>
    public interface ITileRenderer
    {
        ITileRenderCallback ConfigureRenderCallback(DisplayOptions displayOptions, int level, int column, int row);
    }
}
