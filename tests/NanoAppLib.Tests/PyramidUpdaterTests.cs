/*
 * Drives NanoMineralImagePyramidUpdater over a 3 x 1 image with one classified pixel and one
 * element region, saves, and reads back tile (0, 0, 0) of each pyramid written under a temp
 * folder. The colour, mineral, texture and element pyramids are checked pixel by pixel. The
 * expected values therefore show how concentrations and match scores become channel intensities.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using NanoAppLib.Classification;
using NanoAppLib.Classification.Pyramids;
using Rendario.Applications.NanoMineral.BasicTypes;
using Rendario.Applications.NanoMineral.BasicTypes.MineralDatabase;
using Rendario.Applications.NanoMineral.BasicTypes.SolidSolutions;
using Rendario.Applications.NanoMineral.ProcessingTypes;
using RENDARIO.Applications.NanoMineral.BasicTypes.ProcessedResults.Measurements;
using Xunit;

namespace NanoAppLib.Tests
{
    public class PyramidUpdaterTests : IDisposable
    {
        private readonly string _imagesFolder = Path.Combine(Path.GetTempPath(), $"pyramids-{Guid.NewGuid()}");
        private static readonly MineralVariationId Quartz = MineralVariationId.CreateAnonymous("Quartz");
        private static readonly SolidSolutionCompositionalRangeId QuartzRange = new SolidSolutionCompositionalRangeId(Guid.NewGuid());

        private sealed class RedMinerals : IMineralDatabase
        {
            /// <summary>
            /// Every blend is red, so any painted pixel in the merged pyramid is expected to be
            /// red.
            /// </summary>
            public Color GetBlendedColour(IReadOnlyDictionary<SolidSolutionCompositionalRangeId, MineralConcentration> concentrations) => Color.Red;
            public IReadOnlyDictionary<MineralVariationId, MineralVariation> VariationsById { get; } = new Dictionary<MineralVariationId, MineralVariation> { { Quartz, new MineralVariation { Id = Quartz } } };
            public IReadOnlyDictionary<PropertyDescriptorId, double> MaxCustomPropertyValues { get; } = new Dictionary<PropertyDescriptorId, double>();
        }

        /// <summary>
        /// A settable IClassifiedPoint implementation that lets the test choose each value.
        /// </summary>
        private sealed class Point : IClassifiedPoint
        {
            public ClassifiedPixel Pixel { get; set; }
            public IReadOnlyDictionary<SolidSolutionCompositionalRangeId, MineralConcentration> MineralConcentrationsNormalised { get; set; }
            public IReadOnlyDictionary<MineralVariationId, double> RawMineralConcentrations { get; set; }
            public double SpectralMatch { get; set; }
            public double CountRate { get; set; }
        }

        public void Dispose()
        {
            // The folder may be missing if a test fails before anything is written.
            if (Directory.Exists(_imagesFolder))
                Directory.Delete(_imagesFolder, true);
        }

        /// <summary>
        /// Reads pixel x of row 0 from tile (0, 0, 0); the bitmap is disposed so that the file is
        /// released before cleanup.
        /// </summary>
        private static Color PixelOf(string pyramid, int x)
        {
            using (var tile = new Bitmap(new PyramidInfoLoader().LoadFromPath(pyramid).PathToTile(0, 0, 0)))
                return tile.GetPixel(x, 0);
        }

        [Fact]
        public void ClassifiedPointsAreWrittenIntoTheMergedMineralAndTexturePyramids()
        {
            var paths = new PyramidDataPaths(_imagesFolder);
            // The colour and grayscale pyramids are built by the lambdas passed here, for an image
            // of 3 x 1 pixels.
            using (var updater = new NanoMineralImagePyramidUpdater(new RedMinerals(), null, new Size(3, 1), _imagesFolder, new PyramidImageCache(),
                (p, s, c) => new ColourPyramid(p, s, c), (p, s, c) => new GrayScalePyramid(p, s, c), null, null))
            {
                updater.UpdateSpatialData(new Point
                {
                    Pixel = new ClassifiedPixel(new ImageRegion(new System.Drawing.Point(1, 0))),
                    MineralConcentrationsNormalised = new Dictionary<SolidSolutionCompositionalRangeId, MineralConcentration> { { QuartzRange, new MineralConcentration(1.0) } },
                    RawMineralConcentrations = new Dictionary<MineralVariationId, double> { { Quartz, 1.0 } },
                    SpectralMatch = 0.8,
                    CountRate = 100
                });
                updater.UpdateElementData(new ImageRegion(new Rectangle(0, 0, 2, 1)), new[] { new ElementConcentration(14, 0.5) });

                // The tiles are read only after SaveAndClose, which is given an unsignalled event
                // here.
                updater.SaveAndClose(new ManualResetEvent(false));
            }

            Assert.Equal(Color.Red.ToArgb(), PixelOf(paths.PathToMergedCompositionalRangePyramid, 1).ToArgb());
            // Pixel 0 was never classified, so it stays transparent.
            Assert.Equal(0, PixelOf(paths.PathToMergedCompositionalRangePyramid, 0).A);
            // A concentration of 1.0 gives the full intensity of 255 in the quartz range pyramid.
            Assert.Equal(255, PixelOf(paths.PathToMineralPyramid(QuartzRange.AsUniqueString()), 1).R);
            // A spectral match of 0.8 maps to 0.8 × 255 = 204.
            Assert.Equal(204, PixelOf(paths.PathToTextureLayerPyramid(TextureLayer.SpectralMatch), 1).R);
            // Silicon at 0.5 over the 2 x 1 region fills pixels 0 and 1 with 0.5 × 255 = 127.5,
            // which is expected as 128. Pixel 2 lies outside the region and stays 0.
            Assert.Equal(new[] { 128, 128, 0 }, new[] { 0, 1, 2 }.Select(x => (int)PixelOf(paths.PathToElementPyramid(14), x).R));
        }
    }
}
