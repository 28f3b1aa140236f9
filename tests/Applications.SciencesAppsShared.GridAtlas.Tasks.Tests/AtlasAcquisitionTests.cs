/*
 * Drives an atlas acquisition step by step on an OmpInstrumentProvider instrument in TEM mode.
 * AtlasDimensionsCalculator sizes the atlas, AtlasCalculateTileStagePositionsTask plans the tile
 * stage positions, and for each position the stage is moved, a 64 x 64 BM-Ceta image is taken, the
 * empty map is created from the first tile and the tile is pasted where
 * AtlasCalculateTilePastePositionTask puts it. Camera calibration is mocked to PixelSize, and the
 * identity reference transformation in metres keeps stage and image axes aligned.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Media;
using Applications.SciencesAppsShared.GridAtlas.Tasks.Atlas;
using Applications.SciencesAppsShared.Infrastructure.Common;
using Applications.SciencesAppsShared.Infrastructure.Common.Services;
using Moq;
using Rendario.Applications.Common.CalibrationsAccess;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;
using Rendario.Imaging;
using Rendario.SharedObjects;
using Xunit;

namespace Applications.SciencesAppsShared.GridAtlas.Tasks.Tests
{
    public class AtlasAcquisitionTests
    {
        [Fact]
        public void Tiles_of_a_two_by_two_atlas_are_acquired_at_their_stage_positions_and_pasted_into_the_map()
        {
            using (var provider = new OmpInstrumentProvider(true, InstrumentMode.Tem, new ConfigHelper()))
            {
                var instrument = provider.CreateInstrument();
                var camera = instrument.Acquisition.AvailableCameras.Single(c => c.Name == "BM-Ceta");
                // Every imaging context gets the same square pixel of PixelSize metres.
                var cameraCalibration = Mock.Of<ICameraCalibration>(c => c.GetPhysicalPixelSize(It.IsAny<IMicroscopeImagingContext>()) == new SizeF(Calibration.PixelSize, Calibration.PixelSize));
                var calibration = Calibration.Basic();
                var reference = new PhysicalTransformation(Matrix.Identity, Unit.Meter);

                var requirements = new AtlasDimensionsRequirements("BM-Ceta", new Size(64, 64), new Point(1, 1), new Size(4096, 4096), new Size(2, 2), null, new SizeF(1e-3f, 1e-3f));
                var dimensions = new AtlasDimensionsCalculator(cameraCalibration, new StatusUpdateService()).GetAtlasDimensionsForCurrentSettings(requirements);
                // These requirements give a 2 x 2 atlas with no shrinking, which the spacing and
                // paste checks below depend on.
                Assert.Equal(new Size(2, 2), dimensions.NumberOfTiles);
                Assert.Equal(1f, dimensions.ShrinkFactor);

                var context = MicroscopeImagingContext.GetCurrentContext(false);
                var stage = new StageDimensionsCalculator(context, reference, calibration, new MicroscopeService(provider));
                var positions = new AtlasCalculateTileStagePositionsTask(calibration, new AtlasCorrectStagePositionTask(stage), new StagePositionCorrector(), stage, context, reference, reference, false);
                positions.Execute(dimensions, closeToCenter: true, fullCoverage: false);

                // Tile centres lie one readout less the overlap apart, around the map centre.
                var step = (64 - dimensions.OverlapInPixels.Width) * Calibration.PixelSize;
                // Item1.Item1 of each planned entry is the stage position used below; every
                // entry's Item2 flag must be set.
                var tiles = positions.TileAcquisitionPositions.Select(t => t.Item1.Item1).ToList();
                Assert.Equal(4, tiles.Count);
                Assert.All(positions.TileAcquisitionPositions, t => Assert.True(t.Item2));
                // tiles[1] is the X neighbour of tiles[0] and tiles[2] its Y neighbour, so
                // positions run along X first; with an overlap of 4 pixels the step would be 60 x
                // 1e-7 m = 6e-6 m.
                Assert.Equal(step, tiles[1].X - tiles[0].X, 9);
                Assert.Equal(step, tiles[2].Y - tiles[0].Y, 9);
                // A mean X of zero puts the columns symmetric about X = 0.
                Assert.Equal(0, tiles.Average(t => t.X), 7);
                Assert.Equal(-1, positions.StartTile);

                var acquisition = camera.GetDefaultAcqParams();
                // The readout is cut to 64 x 64 to match the tile size the dimensions were
                // computed for.
                acquisition.Readout.Area = new Rectangle(0, 0, 64, 64);
                var taskExecution = new TaskExecutionService(provider);
                var map = new MicroscopeImage();
                var mapTask = new AtlasCreateEmptyMapTask { MapImage = map };
                foreach (var position in tiles)
                {
                    taskExecution.MoveStage(position, StageAxisMask.X | StageAxisMask.Y, 0, StageMovementOptions.None);
                    var tile = new MicroscopeImage(camera.AcquireImage(acquisition).RawImage)
                    {
                        ReferenceTransformation = reference,
                        SpatialScale = new SpatialScale(new PhysicalPoint(new PhysicalValue(Calibration.PixelSize, Unit.Meter), new PhysicalValue(Calibration.PixelSize, Unit.Meter)),
                            new PhysicalPoint(new PhysicalValue(0, Unit.Meter), new PhysicalValue(0, Unit.Meter)))
                    };
                    // The tile records the stage position read back from the instrument after the
                    // move, and its paste position is computed from that value.
                    tile.MicroscopeData.Stage.Position = instrument.Column.Stage.Position;
                    // The map has no raw image until the first tile creates it, so the empty map
                    // is made exactly once.
                    if (map.RawImage == null)
                    {
                        mapTask.TileImage = tile;
                        mapTask.InputArgs = new AtlasCreateEmptyMapInputArgs { MapCenter = positions.MapCenterStagePosition, MapSize = dimensions.MapSize, ShrinkFactor = dimensions.ShrinkFactor, NrOfTilesPlanned = 4 };
                        mapTask.Execute();
                    }

                    // Recomputed for each tile from its own recorded stage position against the
                    // fixed map centre.
                    var pastePosition = new AtlasCalculateTilePastePositionTask(positions.MapCenterStagePosition, tile.MicroscopeData.Stage.Position, reference, dimensions.MapSize, new Point(1, 1), dimensions.ShrinkFactor, calibration);
                    pastePosition.Execute();
                    var paste = new AtlasPasteTileInMapTask(map, tile, dimensions.ShrinkFactor) { TilePastePositionOnMap = pastePosition.TilePastePosition };
                    paste.Execute();

                    // With a shrink factor of 1 the pasted tile keeps its full 64 x 64 size.
                    Assert.Equal(new Size(64, 64), paste.AtlasTilePosition.Size);
                    AssertMapHolds(map.RawImage, tile.RawImage, paste.AtlasTilePosition.Location);
                }

                Assert.Equal(new Size(dimensions.MapSize.Width + 5, dimensions.MapSize.Height + 5), map.RawImage.Size);
                // The planned tile count given when the map was created is kept in the map's
                // custom data.
                Assert.Equal(4, map.CustomData[AtlasCustomDataKeys.NumberOfTilesPlanned]);
            }
        }

        /// <summary>
        /// Compares every seventh pixel each way, 10 x 10 samples at 0, 7, ..., 63 of a 64 x 64
        /// tile, against the map pixel offset by the paste location.
        /// </summary>
        private static void AssertMapHolds(RawImage map, RawImage tile, Point at)
        {
            using (var mapPixels = map.GetReadAccess<ushort>())
            using (var tilePixels = tile.GetReadAccess<ushort>())
            {
                for (int y = 0; y < tile.Size.Height; y += 7)
                {
                    for (int x = 0; x < tile.Size.Width; x += 7)
                    {
                        Assert.Equal(tilePixels[y, x], mapPixels[y + at.Y, x + at.X]);
                    }
                }
            }
        }

        [Fact]
        public void A_stage_field_narrower_than_a_tile_gets_one_column_of_tiles_that_spans_it_with_at_least_the_minimum_overlap()
        {
            using (var provider = new OmpInstrumentProvider(true, InstrumentMode.Tem, new ConfigHelper()))
            {
                provider.CreateInstrument();
                var cameraCalibration = Mock.Of<ICameraCalibration>(c => c.GetPhysicalPixelSize(It.IsAny<IMicroscopeImagingContext>()) == new SizeF(Calibration.PixelSize, Calibration.PixelSize));
                // Tiles of 64 pixels, 6.4 um; the field is 5 um wide and 16 um high.
                var requirements = new AtlasDimensionsRequirements("BM-Ceta", new Size(64, 64), new Point(1, 1), new Size(4096, 4096), null, null, new SizeF(5e-6f, 1.6e-5f));

                var dimensions = new AtlasDimensionsCalculator(cameraCalibration, new StatusUpdateService()).GetAtlasDimensionsForCurrentSettings(requirements);

                // One column, because the 5 µm field is narrower than one 6.4 µm tile; two rows
                // with the 5 % minimum overlap would span only 2 x 64 - 3.2 = 124.8 pixels, 12.48
                // µm, while three rows with 16 pixels of overlap span 3 x 64 - 2 x 16 = 160
                // pixels, 16 µm.
                Assert.Equal(new Size(1, 3), dimensions.NumberOfTiles);
                // Three tiles span 16 um with a quarter tile of overlap: the 5 % minimum and the excess.
                Assert.Equal(16, dimensions.OverlapInPixels.Height, 3);
            }
        }
    }
}
