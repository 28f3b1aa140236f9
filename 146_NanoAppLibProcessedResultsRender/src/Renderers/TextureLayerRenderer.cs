using System;
using System.Drawing;
using NanoMineralModel;

namespace NanoAppLib.ProcessedResultsRendering.TileImageProviderUtils.Renderers
{
    /// <summary>
    /// Draws the grey texture layer through a heat map, and the mineral layers shaded by it.
    /// </summary>
    public class TextureLayerRenderer
    {
        /// <summary>
        /// Each pixel takes the heat map's colour for its grey level; grey 0 is left transparent
        /// where zeroIsTransparent is set.
        /// </summary>
        public void RenderTextureLayer(Bitmap texture, IHeatMap heatMap, bool zeroIsTransparent, Bitmap output)
        {
            for (var y = 0; y < output.Height; y++)
            {
                for (var x = 0; x < output.Width; x++)
                {
                    var level = texture.GetPixel(x, y).R;
                    output.SetPixel(x, y, level == 0 && zeroIsTransparent ? Color.Transparent : heatMap[level]);
                }
            }
        }

        /// <summary>
        /// Where the phase image has colour, that colour darkened by the texture's luminance;
        /// elsewhere the texture.
        /// </summary>
        public void RenderSmartOverlay(Bitmap texture, Bitmap phase, Bitmap output)
        {
            for (var y = 0; y < output.Height; y++)
            {
                for (var x = 0; x < output.Width; x++)
                {
                    var t = texture.GetPixel(x, y);
                    var p = phase.GetPixel(x, y);
                    if (p.A == 0 || (p.R | p.G | p.B) == 0)
                    {
                        output.SetPixel(x, y, t);
                        continue;
                    }

                    var shade = HeatMapFactory.Luminance(t) / 255.0;
                    output.SetPixel(x, y, Color.FromArgb(255, (int)Math.Round(p.R * shade), (int)Math.Round(p.G * shade), (int)Math.Round(p.B * shade)));
                }
            }
        }
    }
}
