/*
 * Integration tests for ReadWriteContextManager, each run against its own database file in the
 * temp folder. xUnit builds a new instance of the class for every test, so the constructor
 * migrates a fresh database and seeds one TileSet before each test, and Dispose deletes the file
 * afterwards. The tests write grains, bulk mineralogy, element quants and pixel lookups through
 * the manager or a raw context. They then read them back through the manager's queries or a
 * separate read context. Managers and contexts are disposed inside each test, before the file is
 * removed.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using Nano.BasicTypes.Models.Particles;
using Nano.Utils.Common.Disposable;
using Rendario.Applications.NanoMineral.BasicTypes.Models.Classification;
using Rendario.Applications.NanoMineral.BasicTypes.Models.Reports;
using Rendario.Applications.NanoMineral.BasicTypes.Models.Spectrum;
using Rendario.Applications.NanoMineral.BasicTypes.SolidSolutions;
using Rendario.Applications.NanoMineral.Database;
using Xunit;

namespace Nano.Database.Tests
{
    public class ReadWriteContextManagerTests : IDisposable
    {
        /// <summary>
        /// A new GUID in the name gives every test instance its own database file, so tests never
        /// see each other's rows.
        /// </summary>
        private readonly string _databasePath = Path.Combine(Path.GetTempPath(), $"xray-{Guid.NewGuid()}.db");
        private readonly XRayDbContextFactory _factory;
        /// <summary>
        /// Every grain built by MakeGrain belongs to _particle, while _quartz and _pyrite serve as
        /// compositional range ids; all three are new for each test.
        /// </summary>
        private readonly Guid _particle = Guid.NewGuid(), _quartz = Guid.NewGuid(), _pyrite = Guid.NewGuid();

        public ReadWriteContextManagerTests()
        {
            // The file does not exist yet at this point, so the not-found mode passed here governs
            // how it comes into being; the lock handed in is wrapped in a
            // ReaderWriterLockSlimTrace.
            _factory = new XRayDbContextFactory(_databasePath, XRayDbContextFactory.OnDbNotFound.Populate, null,
                new ReaderWriterLockSlimTrace(new ReaderWriterLockSlim()), null);
            // Migration runs before the first write connection so that the tables exist.
            _factory.MigrateToLatest();
            using (var context = _factory.Connect(DbConnectMode.Write))
            {
                // The first test expects LoadGrainsAndProperties to hand back this text as its
                // description output.
                context.TileSets.Add(new TileSet { Description = "Core sample 7" });
                context.SaveChanges();
            }
        }

        public void Dispose()
        {
            File.Delete(_databasePath);
        }

        /// <summary>
        /// Builds an unsaved grain of _particle with its property record and a single modal record
        /// of weight fraction 1.0 for the given range. The children are linked through grain.Id as
        /// it stands before any save. AreaPixels comes from the bounds (10 x 10 gives 100), while
        /// the micron area is passed in separately.
        /// </summary>
        private Grain MakeGrain(Guid range, Rectangle bounds, double area, bool longAcquisition)
        {
            var grain = new Grain { ParticleId = _particle, CompositionalRangeId = range, Bounds = bounds };
            grain.PropertyData = new GrainProperty { GrainId = grain.Id, AreaPixels = bounds.Width * bounds.Height, AreaMicronsSquared = area, IsLongAcquisition = longAcquisition };
            grain.ModalMinRecords.Add(new ModalMinRecord { GrainId = grain.Id, CompositionalRangeId = range, WeightFraction = 1.0 });
            return grain;
        }

        [Fact]
        public void WrittenGrainsAreReadBackWithTheirPropertiesAndTheBagsAreEmptied()
        {
            // Quartz is 30 µm² and long-acquisition, and pyrite is 10 µm² and short, so the weight
            // fractions checked at the end come out as 30/40 = 0.75 and 10/40 = 0.25.
            var quartzGrain = MakeGrain(_quartz, new Rectangle(0, 0, 10, 10), 30, longAcquisition: true);
            var pyriteGrain = MakeGrain(_pyrite, new Rectangle(10, 0, 5, 10), 10, longAcquisition: false);
            // The association is attached only to the quartz grain, so only quartz is expected to
            // read back with one.
            quartzGrain.Associations.Add(new GrainAssociation { GrainId = quartzGrain.Id, AssociatedGrainId = pyriteGrain.Id, SharedBoundaryPixels = 10 });
            // The bags go in by ref, and after the write the test expects the grain and size bags
            // to be empty.
            var grains = new ConcurrentBag<Grain> { quartzGrain, pyriteGrain };
            var properties = new ConcurrentBag<ParticleMineralProperty>();
            var sizes = new ConcurrentBag<ParticleSizeMetrics> { new ParticleSizeMetrics { ParticleGuid = _particle, AreaMicronsSquared = 40 } };
            // The weight factory is fed during WriteGrainData and read only after the manager has
            // been disposed.
            var weights = new ParticleWeightFactory();

            using (var manager = new ReadWriteContextManager(_factory))
            {
                manager.WriteGrainData(ref grains, ref properties, weights, ref sizes);
                Assert.Empty(grains);
                Assert.Empty(sizes);

                var loaded = manager.LoadGrainsAndProperties(CancellationToken.None, out var rangeLookup, out var description, longCountOnly: false);
                // With longCountOnly set, only the long-acquisition quartz grain comes back.
                var longOnly = manager.LoadGrainsAndProperties(CancellationToken.None, out _, out _, longCountOnly: true);

                Assert.Equal("Core sample 7", description);
                // The range lookup is keyed by the range ids of the loaded grains, which here are
                // exactly the two given to MakeGrain.
                Assert.Equal(new[] { _pyrite, _quartz }.OrderBy(g => g), rangeLookup.Keys.OrderBy(g => g));
                Assert.Equal(new SolidSolutionCompositionalRangeId(_quartz), rangeLookup[_quartz]);
                var quartz = loaded.Single(g => g.Id == quartzGrain.Id);
                Assert.Equal(30, quartz.PropertyData.AreaMicronsSquared);
                Assert.Equal(pyriteGrain.Id, Assert.Single(quartz.Associations).AssociatedGrainId);
                Assert.Equal(_quartz, Assert.Single(quartz.ModalMinRecords).CompositionalRangeId);
                Assert.Equal(quartzGrain.Id, Assert.Single(longOnly).Id);
                // The 1 x 1 rectangle at (12, 2) lies inside pyrite's bounds (x 10 to 14) and
                // outside quartz's (x 0 to 9), so exactly one grain is returned.
                Assert.Equal(pyriteGrain.Id, Assert.Single(manager.GetGrainsForParticle(_particle, new Rectangle(12, 2, 1, 1))).Id);
            }

            var fractions = weights.CreateParticleMineralProperties().ToDictionary(p => p.CompositionalRangeId, p => p.WeightFraction);
            Assert.Equal(0.75, fractions[_quartz], 6);
            Assert.Equal(0.25, fractions[_pyrite], 6);
        }

        [Fact]
        public void ReadsStillWorkAfterAFailedWrite()
        {
            var grain = MakeGrain(_quartz, new Rectangle(0, 0, 4, 4), 16, longAcquisition: true);
            var grains = new ConcurrentBag<Grain> { grain };
            var properties = new ConcurrentBag<ParticleMineralProperty>();
            var sizes = new ConcurrentBag<ParticleSizeMetrics>();
            using (var manager = new ReadWriteContextManager(_factory))
            {
                manager.WriteGrainData(ref grains, ref properties, new ParticleWeightFactory(), ref sizes);
                // The first write emptied the bag, so the same grain object is added again, and
                // the second write is expected to throw.
                grains.Add(grain);
                Assert.ThrowsAny<Exception>(() => manager.WriteGrainData(ref grains, ref properties, new ParticleWeightFactory(), ref sizes));

                // The manager must still answer reads after the write that threw; the point (1, 1)
                // lies inside the 4 x 4 grain.
                Assert.Equal(grain.Id, Assert.Single(manager.GetGrainsForParticle(_particle, new Rectangle(1, 1, 1, 1))).Id);
            }
        }

        [Fact]
        public void BulkMineralogyIsKeptUnderOneEntireMeasurementRegion()
        {
            // This tile set id is unrelated to the one seeded in the constructor.
            var tileSet = Guid.NewGuid();
            using (var manager = new ReadWriteContextManager(_factory))
            {
                // Two saves for the same tile set are expected to share one region of interest,
                // coded as the entire measurement, that holds both records.
                manager.SaveBulkModalMineralogy(tileSet, new Dictionary<SolidSolutionCompositionalRangeId, VolumeWeight> { { new SolidSolutionCompositionalRangeId(_quartz), new VolumeWeight { AreaMicronsSquare = 12.5 } } });
                manager.SaveBulkModalMineralogy(tileSet, new Dictionary<SolidSolutionCompositionalRangeId, VolumeWeight> { { new SolidSolutionCompositionalRangeId(_pyrite), new VolumeWeight { AreaMicronsSquare = 2 } } });
            }

            using (var context = _factory.Connect(DbConnectMode.Read))
            {
                var region = Assert.Single(context.RegionsOfInterest);
                Assert.Equal(RegionOfInterest.EntireMeasurementRoiCode, region.RoiNumber);
                // The areas are sorted ascending: 2 from the pyrite save and 12.5 from the quartz
                // save.
                Assert.Equal(new[] { 2.0, 12.5 }, context.RoiModalMinRecords.Where(r => r.RegionOfInterestId == region.Id).Select(r => r.AreaMicronsSquared).OrderBy(a => a));
            }
        }

        [Fact]
        public void GrainElementQuantsReplaceThoseWrittenBefore()
        {
            using (var manager = new ReadWriteContextManager(_factory))
            {
                // Each call writes one quant for a different new grain, and the second batch is
                // expected to replace the first rather than add to it.
                manager.WriteBatchGrainElementQuant(new[] { new GrainElementQuant { GrainId = Guid.NewGuid(), AtomicNumber = 14, WeightPercent = 46.7 } });
                manager.WriteBatchGrainElementQuant(new[] { new GrainElementQuant { GrainId = Guid.NewGuid(), AtomicNumber = 26, WeightPercent = 46.5 } });
            }

            using (var context = _factory.Connect(DbConnectMode.Read))
            {
                // The connection is opened by hand because raw commands run on it directly.
                context.DbConnection.Open();
                using (var command = context.DbConnection.CreateCommand())
                {
                    command.CommandText = "SELECT AtomicNumber FROM GrainElementQuant";
                    // The expected values are longs because ExecuteScalar returns the integer
                    // results as 64-bit values here. The value 26 shows that the second batch
                    // survived, and the count of 1 shows that the first batch is gone.
                    Assert.Equal(26L, command.ExecuteScalar());
                    command.CommandText = "SELECT COUNT(*) FROM GrainElementQuant";
                    Assert.Equal(1L, command.ExecuteScalar());
                }
            }
        }

        [Fact]
        public void XraysAndParticlesAreFoundByTheirPixelPositions()
        {
            var grain = MakeGrain(_quartz, new Rectangle(0, 0, 4, 4), 16, longAcquisition: true);
            var grains = new ConcurrentBag<Grain> { grain };
            var properties = new ConcurrentBag<ParticleMineralProperty>();
            var sizes = new ConcurrentBag<ParticleSizeMetrics>();
            using (var manager = new ReadWriteContextManager(_factory))
            {
                manager.WriteGrainData(ref grains, ref properties, new ParticleWeightFactory(), ref sizes);
            }

            using (var context = _factory.Connect(DbConnectMode.Write))
            {
                // Point 1 is long-acquisition with raw spectrum 11, and point 2 is short with raw
                // spectrum 12.
                context.MeasuredPoints.Add(new MeasuredPoint { Id = 1, RawSpectrumId = 11, LiveTime = 0.5, RealTime = 0.6, IsLongAcquisition = true });
                context.MeasuredPoints.Add(new MeasuredPoint { Id = 2, RawSpectrumId = 12, LiveTime = 0.01, RealTime = 0.02, IsLongAcquisition = false });
                // Pixel (1, 1) is tied to the saved grain, while pixel (5, 1) has a measured point
                // but no grain.
                context.PixelClassificationLookup.Add(new PixelClassificationLookup { GlobalPositionX = 1, GlobalPositionY = 1, GrainId = grain.Id, MeasuredPointId = 1 });
                context.PixelClassificationLookup.Add(new PixelClassificationLookup { GlobalPositionX = 5, GlobalPositionY = 1, MeasuredPointId = 2 });
                context.SaveChanges();
            }

            using (var manager = new ReadWriteContextManager(_factory))
            {
                // The 6 x 2 rectangle covers x 0 to 5 and y 0 to 1, so both pixels are inside;
                // with longCountOnly set, only spectrum 11 remains.
                Assert.Equal(new[] { 11, 12 }, manager.FindXraysInsideBounds(new Rectangle(0, 0, 6, 2), longCountOnly: false).Select(x => x.RawSpectrumId).OrderBy(i => i));
                Assert.Equal(11, Assert.Single(manager.FindXraysInsideBounds(new Rectangle(0, 0, 6, 2), longCountOnly: true)).RawSpectrumId);
                // A 5 x 1 rectangle covers only y 0, so it misses both pixels, which sit at y 1.
                Assert.Empty(manager.FindXraysInsideBounds(new Rectangle(0, 0, 5, 1), longCountOnly: false));
                // Pixel (1, 1) resolves through its grain to _particle, while (5, 1) has no grain
                // and gives null.
                Assert.Equal(_particle, manager.GetParticleForPosition(Guid.Empty, new Point(1, 1)).Id);
                Assert.Null(manager.GetParticleForPosition(Guid.Empty, new Point(5, 1)));
                // Of the two pixels, only (1, 1) lies both in the grain's particle and between (0,
                // 0) and (3, 3); the range dictionary passed in starts empty.
                var point = Assert.Single(manager.GetClassifiedPointsOverlappingBounds(_particle, new Point(0, 0), new Point(3, 3), new ConcurrentDictionary<Guid, SolidSolutionCompositionalRangeId>(),
                    GrainSourceXrayLoad.All, false, null, CancellationToken.None));
                Assert.Equal(new Point(1, 1), point.Position);
                Assert.Equal(11, point.MeasuredPoint.RawSpectrumId);
            }
        }
    }
}
