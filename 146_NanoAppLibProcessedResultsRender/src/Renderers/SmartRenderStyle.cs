/*
 * Final stage of the smart queue: takes the newest Phase image and the newest Texture image from
 * the shared manager and has the texture renderer combine them into the output bitmap. It reads no
 * tile files of its own, so GetRequiredFiles returns an empty list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace NanoAppLib.ProcessedResultsRendering.TileImageProviderUtils.Renderers
{
    public class SmartRenderStyle : BaseRenderStyle
    {
        private readonly TextureLayerRenderer _textureLayerRenderer;

        public SmartRenderStyle(RenderManager renderManager, TextureLayerRenderer textureLayerRenderer) : base(renderManager)
        {
            _textureLayerRenderer = textureLayerRenderer;
        }

        public override void Render(Bitmap output)
        {
            var bseImage = _renderManager.GetRenderInputImage(ImageRenderType.Phase);
            var textureImage = _renderManager.GetRenderInputImage(ImageRenderType.Texture);
            _textureLayerRenderer.RenderSmartOverlay(textureImage, bseImage, output);
        }

        public static IEnumerable<System.Tuple<string, ImageRenderType>> GetRequiredFiles(int level, int column, int row)
        {
            return new List<Tuple<string, ImageRenderType>>();
        }
    }
}
