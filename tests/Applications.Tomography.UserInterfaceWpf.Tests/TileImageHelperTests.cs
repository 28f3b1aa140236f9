/*
 * Tests TileImageHelper.CreateCutOutImage with a single 8×8 tile and a displacement of (0.25,
 * −0.25). Each pixel of the tile holds x + 10·y. A mocked basic calibration maps a pixel point p
 * to stage X = tile X + p.X·1e-7 and Y = p.Y·1e-7. The test checks the size of the cut-out, its
 * data and statistics areas, three pixel values, its stage position, and that the tile's own
 * position is unchanged.
 */
using System.Drawing;
using Applications.SciencesAppsShared.GridAtlas.Datamodel;
using Applications.SciencesAppsShared.Infrastructure.Common;
using Applications.Tomography.UserInterfaceWpf.Models.TileSet;
using Moq;
using Rendario.Applications.Common.CalibrationsAccess;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Imaging;
using Rendario.SharedObjects;
using Xunit;

namespace Applications.Tomography.UserInterfaceWpf.Tests
{
    public class TileImageHelperTests
    {
        [Fact]
        public void The_cut_out_of_a_tile_moves_its_pixels_by_the_sub_tile_displacement_and_takes_the_stage_position_under_its_centre()
        {
            using (var provider = new OmpInstrumentProvider(true, InstrumentMode.Tem, new ConfigHelper()))
            {
                provider.CreateInstrument();
                var raw = new RawImage(new Size(8, 8), RawImage.Encoding.UnsignedInt, 16, RawImage.Access.ReadWrite);
                // Row y, column x holds x + 10·y; for example, [5, 7] holds 57.
                using (var pixels = raw.GetWriteAccess<ushort>())
                    for (int y = 0; y < 8; y++)
                        for (int x = 0; x < 8; x++)
                            pixels[y, x] = (ushort)(x + 10 * y);
                var tileImage = new MicroscopeImage(raw);
                tileImage.MicroscopeData.Stage.Position = new StagePosition(1e-5, 2e-5, 0);
                tileImage.MicroscopeData.Acquisition.Camera = new Camera { Name = "BM-Ceta" };
                // The calibration server's answer (a host): the stage position under a pixel.
                var basic = new Mock<IBasicCalibration>();
                basic.Setup(c => c.GetStagePosition(It.IsAny<MicroscopeImagingContext>(), It.IsAny<MicroscopeImage>(), It.IsAny<PointF>()))
                    .Returns((MicroscopeImagingContext c, MicroscopeImage i, PointF p) => new StagePosition(i.MicroscopeData.Stage.Position.X + p.X * 1e-7, p.Y * 1e-7, 0));
                var helper = new TileImageHelper(Mock.Of<ICalibrationService>(s => s.BasicCalibration == basic.Object), new MicroscopeImagingContextProxy());

                // A displacement of 0.25 of 8 pixels is 2 pixels. The pixel values checked below
                // show the content moving 2 rows down and 2 columns left: output[r, c] = input[r −
                // 2, c + 2].
                var cutOut = helper.CreateCutOutImage(new[] { (Mock.Of<ITile>(t => t.GetImage() == tileImage), new System.Windows.Vector(0.25, -0.25)) });

                Assert.Equal(new Size(8, 8), cutOut.Size);
                // The shifted data covers columns 0–5 and rows 2–7, so both areas are the 6×6
                // rectangle starting at (0, 2).
                Assert.Equal(new Rectangle(0, 2, 6, 6), cutOut.GetTemplateImageDataArea());
                Assert.Equal(new Rectangle(0, 2, 6, 6), cutOut.StatisticsArea);
                using (var pixels = cutOut.RawImage.GetReadAccess<ushort>())
                    Assert.Equal((2, 57, 0), ((int)pixels[2, 0], (int)pixels[7, 5], (int)pixels[0, 7]));
                // Under the mock's formula, X = 1e-5 + 6e-7 and Y = 2e-7 mean the calibration was
                // asked for the point (6, 2).
                Assert.Equal(1e-5 + 6e-7, cutOut.MicroscopeData.Stage.Position.X, 12);
                Assert.Equal(2e-7, cutOut.MicroscopeData.Stage.Position.Y, 12);
                // The tile's own stage X is still 1e-5, so the cut-out was given its position
                // without changing the tile's.
                Assert.Equal(1e-5, tileImage.MicroscopeData.Stage.Position.X);
            }
        }
    }
}
