/*
 * Tests tile rendering in three parts. NanoTileRenderer turns display options into the tile files
 * to load and a render callback. RenderStyleFactory chooses a render type from what is shown, and
 * RenderManager stretches a texture. Small in-test types supply 2 x 1 tiles with predictable
 * paths, no BSE thresholds and no blank tiles, and one-row grey bitmaps act as the loaded tiles,
 * so each output pixel can be checked.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using NanoAppLib.ProcessedResultsRendering.TileImageProviderUtils;
using NanoAppLib.ProcessedResultsRendering.TileImageProviderUtils.Renderers;
using NanoMineralModel;
using PyramidRenderer.Shaders;
using PyramidRenderer.Various;
using Rendario.Applications.NanoMineral.BasicTypes.MineralDatabase;
using Rendario.Applications.NanoMineral.BasicTypes.ProcessedResultsRendering;
using Rendario.Applications.NanoMineral.BasicTypes.Report;
using Rendario.Applications.NanoMineral.BasicTypes.SolidSolutions;
using Rendario.Applications.NanoMineral.ProcessingTypes;
using RENDARIO.Applications.NanoMineral.BasicTypes.ProcessedResults;
using Xunit;

namespace NanoAppLib.Tests
{
    public class TileRenderingTests
    {
        private sealed class PyramidInfo : IPyramidInfo
        {
            private readonly string _name;
            public PyramidInfo(string name) { _name = name; }
            public Size TileSize => new Size(2, 1);
            /// <summary>
            /// Paths take the form name/level/column_row.png, so the files a callback asks for can
            /// be compared as plain strings.
            /// </summary>
            public string PathToTile(int level, int column, int row) => $"{_name}/{level}/{column}_{row}.png";
        }

        private sealed class NoThresholds : IBseReporting
        {
            public BseThreshold PorosityThreshold => null;
            public BseThreshold BackgroundThreshold => null;
        }

        private sealed class NoEmptyTiles : IEmptyTileManager
        {
            /// <summary>
            /// No tile is reported as all black, so no file is skipped for being empty.
            /// </summary>
            public bool IsTileContentAllBlack(LayerToShow layer, int level, int column, int row) => false;
        }

        /// <summary>
        /// An opaque one-row bitmap with one grey level per pixel, used both as a texture and as a
        /// phase mask.
        /// </summary>
        private static Bitmap Grey(params int[] levels)
        {
            var bitmap = new Bitmap(levels.Length, 1, PixelFormat.Format32bppArgb);
            for (var x = 0; x < levels.Length; x++)
                bitmap.SetPixel(x, 0, Color.FromArgb(255, levels[x], levels[x], levels[x]));
            return bitmap;
        }

        private readonly SolidSolutionCompositionalRangeId _quartz = new SolidSolutionCompositionalRangeId(Guid.NewGuid());

        /// <summary>
        /// Sets up one mineral pyramid for _quartz, no element pyramids, a BSE texture pyramid and
        /// an unclassified pyramid.
        /// </summary>
        private NanoTileRenderer CreateRenderer() => new NanoTileRenderer(new MultiChannelCorrelator(), new TextureLayerRenderer(), new RangeFilterShader(),
            new Dictionary<SolidSolutionCompositionalRangeId, IPyramidInfo> { { _quartz, new PyramidInfo("quartz") } },
            new Dictionary<int, IPyramidInfo>(), null,
            new Dictionary<TextureLayer, IPyramidInfo> { { TextureLayer.Bse, new PyramidInfo("bse") } },
            new PyramidInfo("unclassified"), new NoThresholds(), new NoEmptyTiles());

        /// <summary>
        /// Quartz is drawn in red over the BSE texture.
        /// </summary>
        private MineralDisplayOptions QuartzInRedOverBse() => new MineralDisplayOptions
        {
            MineralLayers = new[] { new MineralLayer { Id = _quartz, Name = new[] { "Quartz" }, Colour = new[] { Color.Red } } },
            TextureDisplayOptions = { TextureLayer = TextureLayer.Bse }
        };

        [Fact]
        public void MineralTileIsDrawnShadedByTheBseTexture()
        {
            var callback = CreateRenderer().ConfigureRenderCallback(QuartzInRedOverBse(), 3, 1, 2);

            // Level 3, column 1 and row 2 give the paths below, and the texture file is expected
            // before the phase file.
            Assert.Equal(new[] { Tuple.Create("bse/3/1_2.png", (int)ImageRenderType.Texture), Tuple.Create("quartz/3/1_2.png", (int)ImageRenderType.Phase) },
                callback.FilesRequired);

            using (var output = new Bitmap(2, 1, PixelFormat.Format32bppArgb))
            {
                // The texture greys are 200 and 100; the phase mask is full at pixel 0 and empty
                // at pixel 1.
                callback.Render(new[] { Tuple.Create(Grey(200, 100), (int)ImageRenderType.Texture), Tuple.Create(Grey(255, 0), (int)ImageRenderType.Phase) }, output);

                // Where quartz is present, the red is scaled by the texture, 255 × 200/255 = 200.
                // Where it is absent, the grey texture shows through unchanged.
                Assert.Equal(Color.FromArgb(255, 200, 0, 0).ToArgb(), output.GetPixel(0, 0).ToArgb());
                Assert.Equal(Color.FromArgb(255, 100, 100, 100).ToArgb(), output.GetPixel(1, 0).ToArgb());
            }
        }

        [Fact]
        public void RenderTypeFollowsTheLayersThatAreShown()
        {
            var layer = new[] { new LayerToShow(Color.Red, new PyramidInfo("quartz"), false) };
            var texture = new PyramidInfo("bse");
            var noFilter = new BseRangeRenderOptions();
            var rangeFilter = new BseRangeRenderOptions { FilterEnabled = true, RangeColor1 = Color.FromArgb(255, Color.Purple) };

            // Texture plus a layer gives SmartRender, and either one alone gives Texture or
            // Composition. With neither, an enabled range filter gives RangesOnly, and nothing at
            // all gives None.
            Assert.Equal(RenderStyleFactory.RenderType.SmartRender, RenderStyleFactory.GetRenderType(texture, layer, noFilter));
            Assert.Equal(RenderStyleFactory.RenderType.Texture, RenderStyleFactory.GetRenderType(texture, new LayerToShow[0], noFilter));
            Assert.Equal(RenderStyleFactory.RenderType.Composition, RenderStyleFactory.GetRenderType(null, layer, noFilter));
            Assert.Equal(RenderStyleFactory.RenderType.RangesOnly, RenderStyleFactory.GetRenderType(null, new LayerToShow[0], rangeFilter));
            Assert.Equal(RenderStyleFactory.RenderType.None, RenderStyleFactory.GetRenderType(null, new LayerToShow[0], noFilter));
        }

        [Fact]
        public void NothingToShowGivesAnEmptyTile()
        {
            var options = QuartzInRedOverBse();
            // With no layers and no texture, the callback is expected to need no files.
            options.MineralLayers = new MineralLayer[0];
            options.TextureDisplayOptions.TextureLayer = null;

            var callback = CreateRenderer().ConfigureRenderCallback(options, 0, 0, 0);

            Assert.Empty(callback.FilesRequired);
        }

        [Fact]
        public void NormalisedTextureIsStretchedOverItsMeasuredRange()
        {
            var counts = new long[256];
            counts[50] = 10;
            counts[150] = 10;
            // Counts sit only at levels 50 and 150, and the normalised stretch takes these as the
            // measured range.
            var histogram = new ThresholdedHistogram(counts, 20);
            var manager = new RenderManager(new Size(3, 1));
            manager.AddInput(Grey(50, 100, 150), ImageRenderType.Texture);
            // The style is registered under ImageRenderType.None, while the grey input above is
            // registered as Texture.
            manager.AddRenderStyle(new TextureRenderStyle(manager, new TextureLayerRenderer(), null, HeatMapFactory.GrayscaleHeatMap, ImageStretching.Normalised, histogram), ImageRenderType.None);

            using (var output = new Bitmap(3, 1, PixelFormat.Format32bppArgb))
            {
                manager.Render(output);

                // Level 50 maps to 0 and level 150 to 255, so 100 sits halfway at 127.5, which is
                // expected as 128.
                Assert.Equal(new[] { 0, 128, 255 }, Enumerable.Range(0, 3).Select(x => (int)output.GetPixel(x, 0).R));
            }
        }
    }
}
