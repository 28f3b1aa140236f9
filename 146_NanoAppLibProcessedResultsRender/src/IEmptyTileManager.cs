using NanoMineralModel;

namespace NanoAppLib.ProcessedResultsRendering.TileImageProviderUtils
{
    /// <summary>
    /// Tells which tiles of a layer hold nothing, so they need not be drawn.
    /// </summary>
    public interface IEmptyTileManager
    {
        bool IsTileContentAllBlack(LayerToShow layer, int level, int column, int row);
    }
}
