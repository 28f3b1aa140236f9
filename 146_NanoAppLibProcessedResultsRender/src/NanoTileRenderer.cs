/*
 * Decides how one tile at a given level, column and row is drawn, and returns a callback that
 * lists the tile files it needs and later draws them. ConfigureRenderCallback builds colour layers
 * from mineral or element options. It drops layers that lack a pyramid or whose tile is all black,
 * picks a texture pyramid, and asks ConfigureRenderFilter for the BSE range-filter settings. If
 * RenderStyleFactory reports nothing to draw, an empty callback comes back. Otherwise
 * TileRenderCallback builds a RenderManager queue at once and later feeds it the loaded bitmaps.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using Rendario.Applications.NanoMineral.BasicTypes;
using Rendario.Applications.NanoMineral.BasicTypes.MineralDatabase;
using Rendario.Applications.NanoMineral.BasicTypes.ProcessedResultsRendering;
using Rendario.Applications.NanoMineral.BasicTypes.Report;
using Rendario.Applications.NanoMineral.BasicTypes.SolidSolutions;
using Rendario.Applications.NanoMineral.ProcessingTypes;
using RENDARIO.Applications.NanoMineral.BasicTypes.ProcessedResults;
using NanoAppLib.ProcessedResultsRendering.TileImageProviderUtils.Renderers;
using NanoMineralModel;
using Nano.Utils.Common.Collections;
using PyramidRenderer;
using PyramidRenderer.Shaders;
using PyramidRenderer.Various;

namespace NanoAppLib.ProcessedResultsRendering.TileImageProviderUtils
{
    public class NanoTileRenderer : ITileRenderer
    {
        private readonly IMultiChannelCorrelatorEx _multiChannelCorrelator;
        private readonly TextureLayerRenderer _textureLayerRenderer;
        private readonly RangeFilterShader _rangeFilterShader;
        /// <summary>
        /// Looked up by each mineral variation's Id; a variation with no entry gives a layer that
        /// is dropped before rendering.
        /// </summary>
        private readonly IReadOnlyDictionary<SolidSolutionCompositionalRangeId, IPyramidInfo> _mineralPyramids;
        /// <summary>
        /// Keyed by atomic number for element display.
        /// </summary>
        private readonly IReadOnlyDictionary<int, IPyramidInfo> _elementPyramids;
        private readonly IElementDatabase _elementDatabase;
        /// <summary>
        /// Keyed by texture layer; the Bse entry also supplies the range-filter pyramid, and
        /// ConfigureRenderCallback indexes this directly, so the chosen texture layer must be
        /// present.
        /// </summary>
        private readonly IReadOnlyDictionary<TextureLayer, IPyramidInfo> _texturePyramids;
        /// <summary>
        /// Used only when unclassified display is enabled in mineral mode.
        /// </summary>
        private readonly IPyramidInfo _unclassifiedPyramidInfo;
        /// <summary>
        /// May be null, in which case ConfigureRenderFilter builds no threshold previews.
        /// </summary>
        private readonly IBseReporting _bseReporting;
        /// <summary>
        /// Tells whether a layer's tile at a position is entirely black, so such layers can be
        /// skipped.
        /// </summary>
        private readonly IEmptyTileManager _emptyTileManager;

        /// <summary>
        /// Fills range slots that have no changed threshold.
        /// </summary>
        private readonly Color Transparent = Color.FromArgb(0,0,0,0);
        private readonly Color _bsePreviewRenderColour;
        private readonly Color _porosityPreviewRenderColour;

        public NanoTileRenderer(
            IMultiChannelCorrelatorEx multiChannelCorrelator,
            TextureLayerRenderer textureLayerRenderer,
            RangeFilterShader rangeFilterShader,
            IReadOnlyDictionary<SolidSolutionCompositionalRangeId, IPyramidInfo> mineralPyramids,
            IReadOnlyDictionary<int, IPyramidInfo> elementPyramids,
            IElementDatabase elementDatabase,
            IReadOnlyDictionary<TextureLayer, IPyramidInfo> texturePyramids,
            IPyramidInfo unclassifiedPyramidInfo,
            IBseReporting bseReporting,
            IEmptyTileManager emptyTileManager
        )
        {
            _multiChannelCorrelator = multiChannelCorrelator;
            _textureLayerRenderer = textureLayerRenderer;
            _rangeFilterShader = rangeFilterShader;
            _mineralPyramids = mineralPyramids;
            _elementPyramids = elementPyramids;
            _elementDatabase = elementDatabase;
            _texturePyramids = texturePyramids;
            _unclassifiedPyramidInfo = unclassifiedPyramidInfo;
            _bseReporting = bseReporting;
            _emptyTileManager = emptyTileManager;
        
            // Colours are read once here, so they stay fixed for this renderer's lifetime even if
            // the configuration changes later.
            LoadRenderColourFromAppConfig(out _bsePreviewRenderColour, out _porosityPreviewRenderColour);
        }

        /// <summary>
        /// Reads the two preview colours from app configuration by key, each with a literal colour
        /// string passed alongside.
        /// </summary>
        private static void LoadRenderColourFromAppConfig(out Color bsePreviewRenderColour, out Color porosityPreviewRenderColour)
        {
            bsePreviewRenderColour = AppConfigColourParser.GetColour("PreviewRender.BSE", "160, 32, 240, 255");
            porosityPreviewRenderColour = AppConfigColourParser.GetColour("PreviewRender.Porosity", "20, 75, 110, 255");
        }

        /// <summary>
        /// Select which pyramids and colours must be applied on specific ranges 
        /// </summary>
        public BseRangeRenderOptions ConfigureRenderFilter(DisplayOptions displayOptions, IReadOnlyList<LayerToShow> layersLayerToShow)
        {
            // Holds (threshold, colour) pairs only for thresholds whose current value differs from
            // the saved one; list order decides which range slot each fills.
            List<Tuple<int, Color>> backgroundSettings = new List<Tuple<int, Color>>();

            // Stays true when there is no BSE reporting at all; only a present reporting object
            // with both thresholds null turns it off.
            bool backgroundFilterApplied = true;
            bool displayTextureFilter = false;
            
            if (_bseReporting != null)
            {
                // Porosity is added first, so when both thresholds changed it takes slot 1 and
                // background takes slot 2. Example: porosity current 40, saved 35, background
                // unchanged gives FilterRange1 (0, 40) in the porosity colour and FilterRange2 (0,
                // 0) transparent.
                if (_bseReporting.PorosityThreshold != null && _bseReporting.PorosityThreshold.CurrentValue != _bseReporting.PorosityThreshold.SavedValue)
                {
                    backgroundSettings.Add(new Tuple<int, Color>(_bseReporting.PorosityThreshold.CurrentValue, _porosityPreviewRenderColour));
                }
                if (_bseReporting.BackgroundThreshold != null && _bseReporting.BackgroundThreshold.CurrentValue != _bseReporting.BackgroundThreshold.SavedValue)
                {
                    backgroundSettings.Add(new Tuple<int, Color>(_bseReporting.BackgroundThreshold.CurrentValue, _bsePreviewRenderColour));
                }
                
                // True whenever either threshold object exists, even if neither value changed;
                // then both ranges stay (0, 0) with transparent colours.
                backgroundFilterApplied = _bseReporting.BackgroundThreshold!=null || _bseReporting.PorosityThreshold!=null;

                // The texture filter is wanted only when the displayed texture is not BSE itself.
                displayTextureFilter = backgroundFilterApplied && displayOptions.TextureDisplayOptions.TextureLayer != TextureLayer.Bse;
            }

            return new BseRangeRenderOptions()
            {
                FilterEnabled = backgroundFilterApplied,
                TextureFilterEnabled = displayTextureFilter,
                FilterPyramidInfo = _texturePyramids.ContainsKey(TextureLayer.Bse) ? _texturePyramids[TextureLayer.Bse] : null,
                FilterRange1 = backgroundSettings.Count > 0 ? new Tuple<int, int>(0, backgroundSettings[0].Item1) : new Tuple<int, int>(0, 0),
                RangeColor1 = backgroundSettings.Count > 0 ? backgroundSettings[0].Item2 : Transparent,
                FilterRange2 = backgroundSettings.Count > 1 ? new Tuple<int, int>(0, backgroundSettings[1].Item1) : new Tuple<int, int>(0, 0),
                RangeColor2 = backgroundSettings.Count > 1 ? backgroundSettings[1].Item2 : Transparent
            };
        }

        /// <summary>
        /// Returns, in input order, the layers that are non-null, have a pyramid and whose tile
        /// here is not entirely black. One task per layer runs the black check concurrently, and
        /// the method blocks until all finish. Empty input gives an empty list, and a failing check
        /// surfaces from Task.WaitAll as an AggregateException.
        /// </summary>
        IReadOnlyList<LayerToShow> FilterCompositionLayers(IReadOnlyList<LayerToShow> compositionLayersToShow, int level, int column, int row)
        {
            var preTasks =
                from layerToShow in compositionLayersToShow
                    where layerToShow !=null && layerToShow.PyramidInfo != null 
                    select new
                    {
                        LayerToShow = layerToShow,
                        IsTileBlackTask = Task.Factory.StartNew(()=>_emptyTileManager.IsTileContentAllBlack(layerToShow, level, column, row))
                    };
            // ToList starts the tasks exactly once; enumerating the query again would start a
            // fresh set.
            var preTasksList = preTasks.ToList();

            // All checks must be complete before the filter below reads each Result.
            Task.WaitAll(preTasksList.Select(t=>t.IsTileBlackTask).Cast<Task>().ToArray());

            var filterList =
                 from backgroundTaskChecker in preTasksList
                         where !backgroundTaskChecker.IsTileBlackTask.Result
                         select backgroundTaskChecker.LayerToShow;
    
            return filterList.ToList();
        }

        public ITileRenderCallback ConfigureRenderCallback(DisplayOptions displayOptions, int level, int column, int row)
        {
            IReadOnlyList<LayerToShow> filteredCompositionalAndElementLayers;
            IPyramidInfo texturePyramidInfo;
            IBseReporting resultReporting;

            // Mineral options make one layer per variation at the chosen level, flagged as
            // porosity only when its name there is exactly "Porosity". Any other options object is
            // cast to ElementDisplayOptions, which throws InvalidCastException for other types.
            if (displayOptions is MineralDisplayOptions mineralDisplayOptions)
            {
                //Apply Layers To Show for Mineral
                var compositionalAndElementLayers =
                    mineralDisplayOptions.MineralLayers.Select(variation => new LayerToShow(variation.Colour[mineralDisplayOptions.Level],
                        _mineralPyramids.GetOrDefault(variation.Id), variation.Name[mineralDisplayOptions.Level] == "Porosity")).ToList();
                // The unclassified layer goes last, after all mineral layers.
                if (mineralDisplayOptions.UnclassifiedDisplayOptions.Enabled)
                    compositionalAndElementLayers.Add(new LayerToShow(mineralDisplayOptions.UnclassifiedDisplayOptions.Color, _unclassifiedPyramidInfo, false));
                filteredCompositionalAndElementLayers = compositionalAndElementLayers;
            }
            else
            {
                // Apply Layers To Show for Element
                filteredCompositionalAndElementLayers = ((ElementDisplayOptions) displayOptions).ElementLayers.Select(atomicNumber => new LayerToShow(_elementDatabase.GetElementColour(atomicNumber), _elementPyramids.GetOrDefault(atomicNumber), false)).ToList();
            }

            // Set LayerToShow to those with a valide PyramidInfo
            filteredCompositionalAndElementLayers = filteredCompositionalAndElementLayers.Where(l => l.PyramidInfo != null).ToList();

            // With exactly one usable layer and no texture selected, that layer's pyramid becomes
            // the texture and the composition list is emptied, so the tile is drawn as one texture
            // rather than a blend.
            if (filteredCompositionalAndElementLayers.Count == 1 && displayOptions.TextureDisplayOptions.TextureLayer == null)
            {
                // The tinted heat map below is written back onto the caller's display options
                // object itself.
                texturePyramidInfo = filteredCompositionalAndElementLayers[0].PyramidInfo;

                //Force the use of the composition color on textureView while in single element mode
                if (displayOptions.TextureDisplayOptions.TextureLayerHeatMap.IsGrayScale)
                    displayOptions.TextureDisplayOptions.TextureLayerHeatMap = HeatMapFactory.ApplyColourToGrayScaleHeatmap(
                        displayOptions.TextureDisplayOptions.TextureLayerHeatMap, filteredCompositionalAndElementLayers[0].Colour);

                // No BSE reporting is passed in this mode, so no threshold overlay is built from
                // it.
                resultReporting = null;

                filteredCompositionalAndElementLayers = new LayerToShow[0];
            }
            else
            {
                TextureLayer textureLayer = displayOptions.TextureDisplayOptions.TextureLayer;
                // The indexer throws KeyNotFoundException if the chosen texture layer has no
                // pyramid.
                texturePyramidInfo = textureLayer != null ? _texturePyramids[textureLayer] : null;
                // BSE reporting reaches the render queue only when a texture layer is shown.
                resultReporting = textureLayer != null ? _bseReporting : null;
            }

            // Tile size is taken before black tiles are removed, so it still reflects the first
            // usable layer even if that tile is black; with no layers and no texture it falls back
            // to 1024 by 1024.
            Size pyramidSize;
            if (filteredCompositionalAndElementLayers.Any())
                pyramidSize = filteredCompositionalAndElementLayers[0].PyramidInfo.TileSize;
            else if (texturePyramidInfo != null)
                pyramidSize = texturePyramidInfo.TileSize;
            else
                pyramidSize = new Size(1024, 1024);

            // Remove tiles being black
            filteredCompositionalAndElementLayers = FilterCompositionLayers(filteredCompositionalAndElementLayers, level, column, row);

            // Computed after the black-tile filter, so it and the render-type check below see the
            // same layer list.
            BseRangeRenderOptions bseRangeRenderOptions = ConfigureRenderFilter(displayOptions, filteredCompositionalAndElementLayers);

            // Only if all composition layers are black we remove it compeltly, otherwise we need to process the process color
            if (RenderStyleFactory.GetRenderType(texturePyramidInfo,
                    filteredCompositionalAndElementLayers, bseRangeRenderOptions) ==
                RenderStyleFactory.RenderType.None)
                return new EmptyTileRenderCallback();

            // Everything needed is fixed now; the callback builds its queue immediately and
            // exposes the tile files it needs.
            return new TileRenderCallback(
                pyramidSize,
                _multiChannelCorrelator,
                _textureLayerRenderer,
                _rangeFilterShader,
                texturePyramidInfo,
                displayOptions.TextureDisplayOptions.TextureLayerHeatMap,
                displayOptions.TextureDisplayOptions.TextureLayerStretching,
                displayOptions.TextureDisplayOptions.TextureLayerHistogram,
                resultReporting,
                filteredCompositionalAndElementLayers,
                bseRangeRenderOptions,
                level,
                column,
                row
            );
        }

        /// <summary>
        /// Used when there is nothing to draw: it asks for no files and leaves the output bitmap
        /// unchanged.
        /// </summary>
        private class EmptyTileRenderCallback : ITileRenderCallback
        {
            public IEnumerable<Tuple<string, int>> FilesRequired => new List<Tuple<string, int>>();
            
            public void Render(IEnumerable<Tuple<Bitmap, int>> inputImages, Bitmap output)
            {
            }
        }

        private class TileRenderCallback : ITileRenderCallback
        {
            /// <summary>
            /// Built once per tile in the constructor and reused by Render.
            /// </summary>
            private readonly RenderManager _renderManager;

            /// <summary>
            /// Tile paths paired with an int tag that Render later casts back to ImageRenderType.
            /// </summary>
            public IEnumerable<Tuple<string, int>> FilesRequired { get; private set; }

            public TileRenderCallback(
                Size pyramidTileSize,
                IMultiChannelCorrelatorEx multiChannelCorrelator,
                TextureLayerRenderer textureLayerRenderer,
                RangeFilterShader rangeFilterShader,
                IPyramidInfo texturePyramidInfo,
                IHeatMap heatMap,
                ImageStretching textureLayerStretching,
                ThresholdedHistogram textureLayerHistogram,
                IBseReporting resultReporting,
                IReadOnlyList<LayerToShow> layersToShow,
                BseRangeRenderOptions bseRangeRenderOptions,
                int level, int column, int row)
            {
                // The factory picks the render styles and collects each style's required tile
                // files in one pass.
                var renderStyleFactory = new RenderStyleFactory();
                _renderManager = renderStyleFactory.BuildRenderQueue(
                    pyramidTileSize,
                    texturePyramidInfo,
                    heatMap,
                    textureLayerStretching,
                    textureLayerHistogram,
                    textureLayerRenderer,
                    rangeFilterShader,
                    resultReporting,
                    layersToShow,
                    multiChannelCorrelator,
                    bseRangeRenderOptions,
                    level, column, row,
                    out var requiredFiles);

                FilesRequired = requiredFiles;
            }

            /// <summary>
            /// Each loaded bitmap's int tag must be an ImageRenderType value, since the enum cast
            /// does no range check. Inputs are added before Render because the styles pull them
            /// from the manager while drawing.
            /// </summary>
            public void Render(IEnumerable<Tuple<Bitmap, int>> inputImagesLoaded, Bitmap output)
            {
                var inputImagesWithUpdatedImageType = inputImagesLoaded.Select(i => new Tuple<Bitmap, ImageRenderType>(i.Item1, (ImageRenderType) i.Item2)).ToList();

                _renderManager.AddInput(inputImagesWithUpdatedImageType);
                _renderManager.Render(output); 
            }
        }
         
    }
}
