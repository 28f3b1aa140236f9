/*
 * Chooses which render stages a tile needs and builds the RenderManager queue for them.
 * GetRenderType picks a RenderType from which sources are present, and SetupRenderingQueue turns
 * that type into an ordered list of stages. BuildRenderQueue also reports the tile files that the
 * styles ask for. Order inside each setup matters: a stage reads the newest earlier output of its
 * type, and the last stage added is the one that draws into the final bitmap.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Autofac;
using System.Linq;
using Rendario.Applications.NanoMineral.BasicTypes;
using Rendario.Applications.NanoMineral.BasicTypes.Report;
using RENDARIO.Applications.NanoMineral.BasicTypes.ProcessedResults;
using Rendario.Applications.NanoMineral.ProcessingTypes;
using NanoMineralModel;
using PyramidRenderer.Shaders;
using PyramidRenderer.Various;

namespace NanoAppLib.ProcessedResultsRendering.TileImageProviderUtils.Renderers
{
    public class RenderStyleFactory
    {
        public enum RenderType
        {
            None,
            Composition,
            Texture,
            SmartRender,
            RangesOnly
        }

        /// <summary>
        /// filesRequired lists tile paths with the ImageRenderType each one feeds, cast to int. The
        /// manager has no inputs yet, so a stage reading an input type finds nothing until AddInput
        /// supplies it.
        /// </summary>
        public RenderManager BuildRenderQueue(System.Drawing.Size pyramidSize,
                                              IPyramidInfo texturePyramidInfo, IHeatMap heatMap, ImageStretching textureLayerStretching,
                                              ThresholdedHistogram textureLayerHistogram,
                                              TextureLayerRenderer textureLayerRenderer, RangeFilterShader rangeFilterShader, IBseReporting resultReporting,
                                              IReadOnlyList<LayerToShow> layersToShow,
                                              IMultiChannelCorrelatorEx multiChannelCorrelatorEx,
                                              BseRangeRenderOptions bseRangeRenderOptions, int level, int column, int row, out List<Tuple<string, int>> filesRequired)
        {
            var renderManager = new RenderManager(pyramidSize);

            // Files are collected from every style whatever render type is chosen later; the
            // texture list is empty when the pyramid is null.
            filesRequired = GetFilesForRendering(texturePyramidInfo, layersToShow, bseRangeRenderOptions, level, column, row).Select(f => new Tuple<string, int>(f.Item1, (int)f.Item2)).ToList();
            
            SetupRenderingQueue(renderManager, texturePyramidInfo, heatMap, textureLayerStretching,
                textureLayerHistogram, textureLayerRenderer, rangeFilterShader, resultReporting, layersToShow, multiChannelCorrelatorEx,
                bseRangeRenderOptions);
            return renderManager;
        }

        /// <summary>
        /// Returns a copy in which any range whose colour is fully transparent becomes (0, 0), so
        /// only visible ranges take part. For example, RangeColor1.A == 0 with RangeColor2.A == 255
        /// zeroes FilterRange1 and keeps FilterRange2. Colours and the other options are copied
        /// unchanged.
        /// </summary>
        private BseRangeRenderOptions RemoveRangesForTransparentColours(BseRangeRenderOptions bseRangeRenderOptions)
        {
            return new BseRangeRenderOptions
            {
                FilterEnabled = bseRangeRenderOptions.FilterEnabled,
                TextureFilterEnabled = bseRangeRenderOptions.TextureFilterEnabled,
                FilterRange1 = bseRangeRenderOptions.RangeColor1.A == 0 ? new Tuple<int, int>(0, 0) : bseRangeRenderOptions.FilterRange1,
                FilterRange2 = bseRangeRenderOptions.RangeColor2.A == 0 ? new Tuple<int, int>(0, 0) : bseRangeRenderOptions.FilterRange2,
                RangeColor1 = bseRangeRenderOptions.RangeColor1,
                RangeColor2 = bseRangeRenderOptions.RangeColor2,
                FilterPyramidInfo = bseRangeRenderOptions.FilterPyramidInfo
            };
        }

        /// <summary>
        /// Adds Phase stages, then Texture stages, then the combining stage. With the filter on and
        /// no porosity layer the buffers are 0 composition (Phase), 1 Phase range filter (Phase), 2
        /// Texture range filter (Texture) and 3 texture (Texture). SmartRenderStyle then reads
        /// buffers 1 and 3 and draws the output.
        /// </summary>
        private void SetupSmartRender(RenderManager renderManager, IHeatMap heatMap, ImageStretching textureLayerStretching,
            ThresholdedHistogram textureLayerHistogram,
            TextureLayerRenderer textureLayerRenderer, RangeFilterShader rangeFilterShader, IBseReporting resultReporting,
            IReadOnlyList<LayerToShow> layersToShow, IMultiChannelCorrelatorEx multiChannelCorrelatorEx,
            BseRangeRenderOptions bseRangeRenderOptions)
        {
            renderManager.AddRenderStyle(new CompositionRenderStyle(renderManager, layersToShow, multiChannelCorrelatorEx), ImageRenderType.Phase);

            if (bseRangeRenderOptions.FilterEnabled)
            {
                // Each range filter reads the newest image of its type, so the Phase filter works
                // on the composition buffer and the Texture filter on the input texture.
                renderManager.AddRenderStyle(new BseRangeRenderStyle(renderManager, ImageRenderType.Phase, bseRangeRenderOptions, rangeFilterShader), ImageRenderType.Phase);
                // Unless the texture filter is enabled, transparent ranges are cleared from the
                // options used for the texture pass.
                renderManager.AddRenderStyle(new BseRangeRenderStyle(renderManager, ImageRenderType.Texture, bseRangeRenderOptions.TextureFilterEnabled ? bseRangeRenderOptions : RemoveRangesForTransparentColours(bseRangeRenderOptions), rangeFilterShader), ImageRenderType.Texture);
            }

            if (layersToShow.Any(layer => layer.IsPorosity))
            {
                // Added before the texture stage, so that stage picks up this Texture-tagged
                // buffer as its newest Texture image.
                renderManager.AddRenderStyle(new PorosityMaskRenderStyle(renderManager, layersToShow), ImageRenderType.Texture);
            }

            renderManager.AddRenderStyle(new TextureRenderStyle(renderManager, textureLayerRenderer, resultReporting, heatMap, textureLayerStretching, textureLayerHistogram), ImageRenderType.Texture);

            // This is the last stage, so it renders into the output and its None tag is never
            // stored.
            renderManager.AddRenderStyle(new SmartRenderStyle(renderManager, textureLayerRenderer), ImageRenderType.None);
        }

        /// <summary>
        /// The texture stage comes first. When the range filter is on, the texture stage fills
        /// buffer 0 and the filter reads that Texture buffer to draw the output; otherwise the
        /// texture stage draws the output itself.
        /// </summary>
        private void SetupTextureRender(RenderManager renderManager, IHeatMap heatMap, ImageStretching textureLayerStretching,
            ThresholdedHistogram textureLayerHistogram,
            TextureLayerRenderer textureLayerRenderer, RangeFilterShader rangeFilterShader, IBseReporting resultReporting,
            BseRangeRenderOptions bseRangeRenderOptions)
        {
            renderManager.AddRenderStyle(new TextureRenderStyle(renderManager, textureLayerRenderer, resultReporting, heatMap, textureLayerStretching, textureLayerHistogram), ImageRenderType.Texture);

            if (bseRangeRenderOptions.FilterEnabled)
            {
                renderManager.AddRenderStyle(new BseRangeRenderStyle(renderManager, ImageRenderType.Texture, bseRangeRenderOptions.TextureFilterEnabled ? bseRangeRenderOptions : RemoveRangesForTransparentColours(bseRangeRenderOptions), rangeFilterShader), ImageRenderType.None);
            }
        }

        /// <summary>
        /// Phase-only queue: the composition draws the output unless the range filter is enabled,
        /// in which case the composition fills buffer 0 and the filter reads it.
        /// </summary>
        private void SetupCompositionRender(RenderManager renderManager, RangeFilterShader rangeFilterShader, IReadOnlyList<LayerToShow> layersToShow, IMultiChannelCorrelatorEx multiChannelCorrelatorEx, BseRangeRenderOptions bseRangeRenderOptions)
        {
            renderManager.AddRenderStyle(new CompositionRenderStyle(renderManager, layersToShow, multiChannelCorrelatorEx), ImageRenderType.Phase);

            if (bseRangeRenderOptions.FilterEnabled)
            {
                renderManager.AddRenderStyle(new BseRangeRenderStyle(renderManager, ImageRenderType.Phase, bseRangeRenderOptions, rangeFilterShader), ImageRenderType.Phase);
            }
        }

        private void SetupRenderingQueue(RenderManager renderManager, IPyramidInfo texturePyramidInfo, IHeatMap heatMap, ImageStretching textureLayerStretching,
            ThresholdedHistogram textureLayerHistogram,
            TextureLayerRenderer textureLayerRenderer, RangeFilterShader rangeFilterShader, IBseReporting resultReporting,
            IReadOnlyList<LayerToShow> layersToShow, IMultiChannelCorrelatorEx multiChannelCorrelatorEx,
            BseRangeRenderOptions bseRangeRenderOptions)
        {
            var renderType = GetRenderType(texturePyramidInfo, layersToShow, bseRangeRenderOptions);
            // RenderType.None adds no stages, leaving an empty queue whose Render draws nothing.
            switch (renderType)
            {
                case RenderType.None:
                    return;
                
                case RenderType.SmartRender:
                    SetupSmartRender(renderManager, heatMap,
                        textureLayerStretching, textureLayerHistogram, textureLayerRenderer,
                        rangeFilterShader, resultReporting, layersToShow,
                        multiChannelCorrelatorEx, bseRangeRenderOptions);
                    break;

                case RenderType.Texture:
                    SetupTextureRender(renderManager, heatMap,
                        textureLayerStretching, textureLayerHistogram,
                        textureLayerRenderer, rangeFilterShader, resultReporting,
                        bseRangeRenderOptions);
                    break;

                case RenderType.Composition:
                    SetupCompositionRender(renderManager, rangeFilterShader, layersToShow,
                        multiChannelCorrelatorEx, bseRangeRenderOptions);
                    break;
                case RenderType.RangesOnly:
                    // A single stage, so it renders directly to the output; with no generated
                    // buffers it reads the Texture image from the manager's inputs.
                    renderManager.AddRenderStyle(
                                new BseRangeRenderStyle(
                                    renderManager, ImageRenderType.Texture,
                                    bseRangeRenderOptions.TextureFilterEnabled
                                        ? bseRangeRenderOptions
                                        : RemoveRangesForTransparentColours(
                                            bseRangeRenderOptions), rangeFilterShader),
                                ImageRenderType.None);
                    break;
            }
        }

        /// <summary>
        /// Concatenates the per-style lists in texture, range, composition, smart order;
        /// SmartRenderStyle adds no files.
        /// </summary>
        private static IEnumerable<Tuple<string, ImageRenderType>> GetFilesForRendering(IPyramidInfo texturePyramidInfo, IReadOnlyList<LayerToShow> layersToShow, BseRangeRenderOptions bseRangeRenderOptions, int level, int column, int row)
        {
            return TextureRenderStyle.GetRequiredFiles(texturePyramidInfo, level, column, row)
                .Concat(BseRangeRenderStyle.GetRequiredFiles(bseRangeRenderOptions, level, column, row))
                .Concat(CompositionRenderStyle.GetRequiredFiles(layersToShow, level, column, row))
                .Concat(SmartRenderStyle.GetRequiredFiles(level, column, row));
        }

        /// <summary>
        /// Checks run in priority order: texture with layers gives SmartRender, texture alone gives
        /// Texture, and layers alone give Composition. With neither, RangesOnly needs the filter
        /// enabled and at least one range colour with non-zero alpha; both alphas at 0 give None.
        /// layersToShow must be non-null, and bseRangeRenderOptions too when neither source is
        /// present.
        /// </summary>
        public static RenderType GetRenderType(IPyramidInfo texturePyramidInfo, IReadOnlyList<LayerToShow> layersToShow, BseRangeRenderOptions bseRangeRenderOptions)
        {
            if (texturePyramidInfo != null && layersToShow.Any())
            {
                return RenderType.SmartRender;
            }

            if (texturePyramidInfo != null)
            {
                return RenderType.Texture;
            }

            if (layersToShow.Any())
            {
                return RenderType.Composition;
            }

            if (bseRangeRenderOptions.FilterEnabled)
            {
                if (bseRangeRenderOptions.RangeColor1.A > 0 ||
                    bseRangeRenderOptions.RangeColor2.A > 0)
                {
                    return RenderType.RangesOnly;
                }
            }

            return RenderType.None;
        }
    }
}
