/*
 * Blends one grayscale phase map per shown layer into a single coloured tile. GetRequiredFiles
 * lists each layer's tile as a Phase input in layer order, and Render pairs the phase images back
 * with the layers in that same order, so the two orders must agree.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using NanoMineralModel;
using Nano.Utils.Common.Collections;
using PyramidRenderer;
using PyramidRenderer.Various;

namespace NanoAppLib.ProcessedResultsRendering.TileImageProviderUtils.Renderers
{
    public class CompositionRenderStyle : BaseRenderStyle
    {
        private readonly IReadOnlyList<LayerToShow> _layersToShow;

        private readonly IMultiChannelCorrelatorEx _multiChannelCorrelatorEx;

        /// <summary>
        /// Phase maps are passed to the correlator as 8-bit grayscale.
        /// </summary>
        private const int GrayscalePixelDepth = 8;

        public CompositionRenderStyle(RenderManager renderManager, IReadOnlyList<LayerToShow> layersToShow, IMultiChannelCorrelatorEx multiChannelCorrelatorEx) : base(renderManager)
        {
            _layersToShow = layersToShow;
            _multiChannelCorrelatorEx = multiChannelCorrelatorEx;
        }

        public override void Render(Bitmap output)
        {
            var inputPhaseMaps = _renderManager.GetRenderInputImages(ImageRenderType.Phase,
                RenderManager.ResourceType.Input);

            // EquiZip pairs layer i with phase image i; each pair becomes a visible additive
            // channel in that layer's colour.
            var imagesToBlend = _layersToShow.EquiZip(inputPhaseMaps,
                (l, image) => new ImageToBlend(image, GrayscalePixelDepth, ChannelParametersForGrayscaleLayer(l.Colour))).ToList();

            _multiChannelCorrelatorEx.Run(imagesToBlend, output);
        }

        /// <summary>
        /// Additive channels let overlapping layers sum their colours, and zero pixels stay
        /// transparent, so a phase absent at a pixel adds nothing there.
        /// </summary>
        private static ChannelParameters ChannelParametersForGrayscaleLayer(Color colour)
        {
            return new ChannelParameters
            {
                IsVisible = true,
                IsAdditive = true,
                Color = Utilities.ConvertColor(colour),
                ZeroIsTransparent = true
            };
        }

        public static IEnumerable<System.Tuple<string, ImageRenderType>> GetRequiredFiles(IReadOnlyList<LayerToShow> layersToShow, int level, int column, int row)
        {
            var files = new List<System.Tuple<string, ImageRenderType>>();
            
            files.AddRange(
                layersToShow.Select(l => new System.Tuple<string, ImageRenderType>(l.PyramidInfo.PathToTile(level, column, row), ImageRenderType.Phase)));

            return files;
        }
    }
}
