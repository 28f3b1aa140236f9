using System;
using System.Collections.Generic;
using System.Drawing;

namespace NanoAppLib.ProcessedResultsRendering.TileImageProviderUtils
{
    /// <summary>
    /// Draws one tile: FilesRequired names the tile files to load, each with its image type, and
    /// Render draws from them once loaded.
    /// </summary>
    public interface ITileRenderCallback
    {
        IEnumerable<Tuple<string, int>> FilesRequired { get; }
        void Render(IEnumerable<Tuple<Bitmap, int>> inputImages, Bitmap output);
    }
}
