using System;
using System.Collections.Concurrent;
using System.Drawing;
using Applications.SciencesAppsShared.Types.AtlasAlignment;
using Moq;
using Rendario.Applications.Common.CalibrationsAccess;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.SharedObjects;
using Xunit;

namespace Applications.SciencesAppsShared.Infrastructure.Common.Tests
{
    /// <summary>The offline instrument as the program starts it: through OmpInstrumentProvider, handed out by OmpFactory.</summary>
    public sealed class OfflineInstrumentFixture : IDisposable
    {
        public OfflineInstrumentFixture()
        {
            Provider = new OmpInstrumentProvider(true, InstrumentMode.Imaging, new ConfigHelper());
            Instrument = Provider.CreateInstrument();
        }

        public OmpInstrumentProvider Provider { get; }

        public IInstrument Instrument { get; }

        public void Dispose() => Provider.Dispose();
    }

    public class InstrumentTests : IClassFixture<OfflineInstrumentFixture>
    {
        private readonly OfflineInstrumentFixture fixture;

        public InstrumentTests(OfflineInstrumentFixture fixture) => this.fixture = fixture;

        [Fact]
        public void TheProviderCreatesTheOfflineInstrumentOnceInTheGivenMode()
        {
            Assert.True(fixture.Instrument.IsOffline);
            Assert.Equal(InstrumentMode.Imaging, fixture.Instrument.Mode);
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
            stage.Move(new StagePosition(0, 0, 0), false, StageAxisMask.X | StageAxisMask.Y);
            var reported = new BlockingCollection<System.Windows.Point>();

            using (var tracker = new StagePositionTracker())
            {
                var controller = new StagePositionControllerFactory(tracker, calibrationService, new AlignmentTransformationApplier()).CreateStagePositionController();
                controller.StagePositionUpdated += (s, point) => reported.Add(point);
                controller.SetMicroscopeImage(image);

                foreach (var target in new[] { new System.Windows.Point(10, 20), new System.Windows.Point(-30, 5) })
                {
                    stage.Move(new StagePosition(target.X * 1e-6, target.Y * 1e-6, 0), false, StageAxisMask.X | StageAxisMask.Y);
                    System.Windows.Point point;
                    do
                    {
                        Assert.True(reported.TryTake(out point, TimeSpan.FromSeconds(5)), $"no report of {target}");
                    }
                    while ((point - target).Length > 1e-3);
                    Assert.Equal(target.X * 1e-6, tracker.GetLastStagePosition().Value.X, 12);
                }

                controller.Reset();
            }
        }
    }
}
