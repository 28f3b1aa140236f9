/*
 * Renders the texture tile through a heat map. It takes the newest Texture image from the manager,
 * which is an earlier Texture stage's buffer or else the input tile, and draws it into the given
 * bitmap via TextureLayerRenderer. The heat map is fixed at construction and is optionally
 * reshaped by a stretching curve built from the histogram. GetRequiredFiles names the pyramid tile
 * this style reads.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Rendario.Applications.NanoMineral.BasicTypes.Report;
using Rendario.Applications.NanoMineral.ProcessingTypes;
using Rendario.Applications.NanoMineral.BasicTypes;
using RENDARIO.Applications.NanoMineral.BasicTypes.ProcessedResults;
using NanoMineralModel;

namespace NanoAppLib.ProcessedResultsRendering.TileImageProviderUtils.Renderers
{
    public class TextureRenderStyle : BaseRenderStyle
    {
        private readonly TextureLayerRenderer _textureLayerRenderer;
        private readonly IHeatMap _heatMap;
        private readonly IBseReporting _resultReporting;

        public TextureRenderStyle(RenderManager renderManager, TextureLayerRenderer textureLayerRenderer, IBseReporting resultReporting, IHeatMap heatMap, ImageStretching textureLayerStretching, ThresholdedHistogram textureLayerHistogram) : base(renderManager)
        {
            _textureLayerRenderer = textureLayerRenderer;
            _heatMap = heatMap;
            _resultReporting = resultReporting;
            // Without a histogram the supplied heat map is used unchanged. Otherwise a stretching
            // map is chosen from the ImageStretching flag combination and applied to the luminance
            // of the supplied map.
            if (textureLayerHistogram != null)
            {
                IHeatMap equalised;
                switch (textureLayerStretching)
                {
                    case ImageStretching.Equalised:
                        equalised = HeatMapFactory.CreatEqualisedFromHistogram(textureLayerHistogram);
                        break;
                    case ImageStretching.Normalised:
                        equalised = HeatMapFactory.CreateNormalisedFromHistogram(textureLayerHistogram);
                        break;
                    case ImageStretching.AsMeasured | ImageStretching.Normalised:
                        equalised = HeatMapFactory.CreateAsMeasuredNormalisedHistogram(textureLayerHistogram);
                        break;
                    // AsMeasured alone uses the same map as AsMeasured | Normalised.
                    case ImageStretching.AsMeasured:
                        equalised = HeatMapFactory.CreateAsMeasuredNormalisedHistogram(textureLayerHistogram);
                        break;
                    case ImageStretching.AsMeasured | ImageStretching.Equalised:
                        equalised = HeatMapFactory.CreateAsMeasuredEqualisedHistogram(textureLayerHistogram);
                        break;
                    case ImageStretching.Normalised | ImageStretching.Equalised:
                        equalised = HeatMapFactory.CreateAsMeasuredNormalisedEqualisedHistogram(textureLayerHistogram);
                        break;
                    // Any other value falls back to the grayscale map.
                    default:
                        equalised = HeatMapFactory.GrayscaleHeatMap;
                        break;

                }
                _heatMap = HeatMapFactory.ApplyHeatMapToHeatMapLuminance(equalised, heatMap);
            }
        }

        public override void Render(Bitmap output)
        {
            var textureImage = _renderManager.GetRenderInputImage(ImageRenderType.Texture);
            _textureLayerRenderer.RenderTextureLayer(textureImage, _heatMap, false, output);
        }

        public static IEnumerable<System.Tuple<string, ImageRenderType>> GetRequiredFiles(IPyramidInfo texturePyramidInfo, int level, int column, int row)
        {
            var retVal = new List<Tuple<string, ImageRenderType>>();
            if (texturePyramidInfo != null)
            {
                // Adds one entry for the requested level, column and row; a null pyramid gives an
                // empty list.
                retVal.Add(new Tuple<string, ImageRenderType>(texturePyramidInfo.PathToTile(level, column, row), ImageRenderType.Texture));
            }
            return retVal;
        }
    }
}
