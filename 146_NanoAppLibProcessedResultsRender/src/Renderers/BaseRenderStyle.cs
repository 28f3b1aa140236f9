/*
 * Base for render styles that share one RenderManager, from which each subclass pulls its input
 * images when Render draws into the output bitmap.
 */
using System.Drawing;

namespace NanoAppLib.ProcessedResultsRendering.TileImageProviderUtils.Renderers
{
    public abstract class BaseRenderStyle : IRenderStyle
    {
        protected readonly RenderManager _renderManager;

        protected BaseRenderStyle(RenderManager renderManager)
        {
            _renderManager = renderManager;
        }

        public abstract void Render(Bitmap output);
    }
}
