using NanoMineralModel;
using Rendario.Applications.NanoMineral.ProcessingTypes;
using RENDARIO.Applications.NanoMineral.BasicTypes.ProcessedResults;

namespace Rendario.Applications.NanoMineral.BasicTypes.ProcessedResultsRendering
{
    /// <summary>
    /// The grey layer under the minerals and how it is coloured; no layer where TextureLayer is
    /// null.
    /// </summary>
    public class TextureDisplayOptions
    {
        public TextureLayer TextureLayer { get; set; }
        public IHeatMap TextureLayerHeatMap { get; set; } = HeatMapFactory.GrayscaleHeatMap;
        public ImageStretching TextureLayerStretching { get; set; }
        public ThresholdedHistogram TextureLayerHistogram { get; set; }
    }
}
