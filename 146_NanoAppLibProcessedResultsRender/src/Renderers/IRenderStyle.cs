using System.Drawing;

namespace NanoAppLib.ProcessedResultsRendering.TileImageProviderUtils.Renderers
{
    /// <summary>
    /// One step of a tile render, drawing into the bitmap it is given.
    /// </summary>
    public interface IRenderStyle
    {
        void Render(Bitmap output);
    }
}
