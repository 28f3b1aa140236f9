/*
 * Tests instrument-side services on the offline instrument that OfflineInstrumentFixture creates
 * once per test class and disposes after it. The tests cover the provider handing out one shared
 * instrument, stage positions reported as pixels through a stage position controller, opening and
 * closing of the column valves, and a simulated grid scene. Where a calibration is needed, a Moq
 * mock supplies a fixed linear scale, so the expected numbers can be worked out by hand.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Applications.SciencesAppsShared.Infrastructure.Common.AcquisitionSimulation;
using Applications.SciencesAppsShared.Infrastructure.Common.Services;
using HelixToolkit.SharpDX.Core.Model.Scene;
using Applications.SciencesAppsShared.Types.AtlasAlignment;
using Moq;
using Rendario.Applications.Common.CalibrationsAccess;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;
using Rendario.SharedObjects;
using Xunit;

namespace Applications.SciencesAppsShared.Infrastructure.Common.Tests
{
    /// <summary>The offline instrument as the program starts it: through OmpInstrumentProvider, handed out by OmpFactory.</summary>
    public sealed class OfflineInstrumentFixture : IDisposable
    {
        /// <summary>
        /// With true and Imaging, the provider builds the offline instrument in imaging mode, as
        /// the first test asserts. It is built here once and shared by every test of the class.
        /// </summary>
        public OfflineInstrumentFixture()
        {
            Provider = new OmpInstrumentProvider(true, InstrumentMode.Imaging, new ConfigHelper());
            Instrument = Provider.CreateInstrument();
        }

        public OmpInstrumentProvider Provider { get; }

        public IInstrument Instrument { get; }

        /// <summary>
        /// xUnit calls this after all tests of the class have run. Only the provider is disposed
        /// here.
        /// </summary>
        public void Dispose() => Provider.Dispose();
    }

    public class InstrumentTests : IClassFixture<OfflineInstrumentFixture>
    {
        private readonly OfflineInstrumentFixture fixture;

        /// <summary>
        /// xUnit passes the same fixture instance to every test in the class.
        /// </summary>
        public InstrumentTests(OfflineInstrumentFixture fixture) => this.fixture = fixture;

        [Fact]
        public void TheProviderCreatesTheOfflineInstrumentOnceInTheGivenMode()
        {
            Assert.True(fixture.Instrument.IsOffline);
            Assert.Equal(InstrumentMode.Imaging, fixture.Instrument.Mode);
            // The provider also publishes the instrument through OmpFactory. A second
            // CreateInstrument returns the same object instead of building another.
            Assert.Same(fixture.Instrument, OmpFactory.Instrument);
            Assert.Same(fixture.Instrument, fixture.Provider.CreateInstrument());
        }

        [Fact]
        public void TheStagePositionControllerReportsEachPositionTheStageMovesTo()
        {
            // The calibration server is a host: its basic calibration maps a micrometre of stage to one pixel.
            var image = new MicroscopeImage();
            var calibration = new Mock<IBasicCalibration>();
            calibration.Setup(c => c.GetPixelPosition(image, It.IsAny<StagePosition>()))
                       .Returns((MicroscopeImage i, StagePosition p) => new PointF((float)(p.X * 1e6), (float)(p.Y * 1e6)));
            var calibrationService = Mock.Of<ICalibrationService>(s => s.BasicCalibration == calibration.Object);
            var stage = fixture.Instrument.Column.Stage;
            // Starting at the origin makes the first target a real move, so fresh reports are
            // raised.
            stage.Move(new StagePosition(0, 0, 0), false, StageAxisMask.X | StageAxisMask.Y);
            // BlockingCollection lets the test wait, with a timeout, for reports raised on another
            // thread.
            var reported = new BlockingCollection<System.Windows.Point>();

            using (var tracker = new StagePositionTracker())
            {
                var controller = new StagePositionControllerFactory(tracker, calibrationService, new AlignmentTransformationApplier()).CreateStagePositionController();
                controller.StagePositionUpdated += (s, point) => reported.Add(point);
                // The controller needs an image before the calibration can turn stage positions
                // into pixels.
                controller.SetMicroscopeImage(image);

                foreach (var target in new[] { new System.Windows.Point(10, 20), new System.Windows.Point(-30, 5) })
                {
                    stage.Move(new StagePosition(target.X * 1e-6, target.Y * 1e-6, 0), false, StageAxisMask.X | StageAxisMask.Y);
                    System.Windows.Point point;
                    do
                    {
                        // Reports from positions along the way are skipped. The loop keeps taking
                        // reports until one lies within 1e-3 pixel of the target, and fails if
                        // none arrives within five seconds.
                        Assert.True(reported.TryTake(out point, TimeSpan.FromSeconds(5)), $"no report of {target}");
                    }
                    while ((point - target).Length > 1e-3);
                    // The tracker keeps the position in metres, so 10 pixels is compared as 1e-5,
                    // to 12 decimal places.
                    Assert.Equal(target.X * 1e-6, tracker.GetLastStagePosition().Value.X, 12);
                }

                controller.Reset();
            }
        }

        [Fact]
        public void TheColumnValvesOperatorOpensAndClosesTheValves()
        {
            var errors = new List<string>();
            var status = new StatusUpdateService();
            // Any message reported through the status service during the valve calls is counted as
            // an error.
            status.MessageReported += (s, e) => errors.Add(e.Message);
            var states = new List<ValveState>();
            using (var valves = new ColumnValvesOperator(new MicroscopeService(fixture.Provider), fixture.Instrument.Vacuum, status))
            {
                // Each state change adds one entry. The args have to be cast to read the new valve
                // state.
                valves.ColumnValveStateChanged += (s, e) => states.Add(((ColumnValveStateEventArgs)e).ColumnValveState);

                Assert.True(valves.OpenColumnValves());
                Assert.True(valves.ColumnValvesAreOpen);
                Assert.True(valves.CloseColumnValves());
                Assert.False(valves.ColumnValvesAreOpen);
            }

            // Checked after the operator is disposed: exactly one Opened and one Closed, so each
            // call changed the state once.
            Assert.Equal(new[] { ValveState.Opened, ValveState.Closed }, states.ToArray());
            Assert.Empty(errors);
        }

        [Fact]
        public void TheAcquisitionSimulationBuildsTheSceneOfAGridInImagePixels()
        {
            // The calibration server is a host: an image pixel is 100 nm of the reference system.
            var calibration = new Mock<IBasicCalibration>();
            calibration.Setup(c => c.ConvertVector(It.IsAny<MicroscopeImagingContext>(), It.IsAny<PhysicalTransformation>(), It.IsAny<PointF?>(), CoordinateSystem.Pixel, CoordinateSystem.Reference, It.IsAny<SizeF>()))
                       .Returns((MicroscopeImagingContext c, PhysicalTransformation m, PointF? p, CoordinateSystem f, CoordinateSystem t, SizeF v) => new SizeF(v.Width * 1e-7f, v.Height * 1e-7f));
            calibration.Setup(c => c.ConvertVector(It.IsAny<MicroscopeImagingContext>(), It.IsAny<PhysicalTransformation>(), It.IsAny<PointF?>(), CoordinateSystem.Reference, CoordinateSystem.Pixel, It.IsAny<SizeF>()))
                       .Returns((MicroscopeImagingContext c, PhysicalTransformation m, PointF? p, CoordinateSystem f, CoordinateSystem t, SizeF v) => new SizeF(v.Width * 1e7f, v.Height * 1e7f));
            var converter = new CurrentContextShiftVectorConverter(Mock.Of<ICalibrationService>(s => s.BasicCalibration == calibration.Object), new MicroscopeService(fixture.Provider));
            var generator = new GridSceneGenerator(converter);

            // Seed 7 and a 1024 by 1024 image size. At 100 nm per pixel the image is 102.4 um
            // wide, the unit used below.
            GroupNode scene = generator.CreateScene(7, new System.Windows.Vector(1024, 1024), new System.Drawing.Point(1, 1), default, SharpDX.Matrix.Identity);

            // Gathers the vertices of every mesh node. The cast requires each scene item to be a
            // MeshNode.
            var positions = scene.Items.Cast<MeshNode>().SelectMany(n => n.Geometry.Positions).ToList();
            Assert.NotEmpty(positions);
            // The scene is measured in image widths (102.4 um): whole grid squares of 85 um cover at least two
            // image widths on each side of the image, from -255 um to 255 um.
            Assert.InRange(positions.Min(p => p.X), -2.5, -2);
            // 255 um / 102.4 um ≈ 2.49, so the far edges fall between 2 and 2.5 image widths.
            Assert.InRange(positions.Max(p => p.X), 2, 2.5);
            // The same sample seed gives the same scene.
            var again = generator.CreateScene(7, new System.Windows.Vector(1024, 1024), new System.Drawing.Point(1, 1), default, SharpDX.Matrix.Identity);
            Assert.Equal(positions, again.Items.Cast<MeshNode>().SelectMany(n => n.Geometry.Positions));
        }

        /// <summary>A scene of grid squares, as the program's simulated samples draw them.</summary>
        private sealed class GridSceneGenerator : SceneGeneratorBase
        {
            public GridSceneGenerator(ICurrentContextShiftVectorConverter converter) : base(converter)
            {
            }

            /// <summary>
            /// Returns a single drawing that pairs GridSquareSize with GetGridSquareElements, so
            /// the scene holds grid squares only.
            /// </summary>
            protected override IList<(double, Action<int, SharpDX.Matrix3x3, System.Windows.Vector, System.Windows.Vector, System.Windows.Vector>)> GetGridDrawing()
            {
                return new List<(double, Action<int, SharpDX.Matrix3x3, System.Windows.Vector, System.Windows.Vector, System.Windows.Vector>)> { (GridSquareSize, GetGridSquareElements) };
            }
        }
    }
}
