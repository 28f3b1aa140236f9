extern alias microscope;

// The microscope implementation of the access layer: it connects through its server connection to the in-memory
// object model of the instrument server (no user name: the default session) and hands out its function groups. The
// microscope keeps its function groups for the whole process and the tests share one object model, so the tests run
// one at a time.
using Rendario.Applications.SAL.NavigationDevices;
using Rendario.Common.Quantities;
using Rendario.XT.Instrument.gen;
using Rendario.XT.ObjectModel;
using Xunit;
using MicroscopeImpl = microscope::Rendario.Applications.SAL.Microscope.MicroscopeImpl;
using Position = Rendario.Applications.SAL.Position;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Rendario.Applications.SAL.Tests
{
    public class MicroscopeTests
    {
        private readonly BulkStageNavigationObject bulkStage = BulkStage();

        private static BulkStageNavigationObject BulkStage()
        {
            var objectModel = ObjectModelServer.Connect("localhost");
            return objectModel.TryGetObject("Instrument.Positioning.BulkStage", out var bulkStage)
                ? (BulkStageNavigationObject)bulkStage
                : objectModel.Add("Instrument.Positioning.BulkStage", new BulkStageNavigationObject(CoordinateMask.XYZ | CoordinateMask.R | CoordinateMask.RX));
        }

        [Fact]
        public void MicroscopeConnectsHandsOutItsFunctionGroupsAndLocksTheSession()
        {
            var microscope = new MicroscopeImpl();

            Assert.True(microscope.IsConnected());
            Assert.NotNull(microscope.Alignments);
            Assert.NotNull(microscope.NavigationDevices);

            microscope.LockSession();
            Assert.True(microscope.IsLocked);
            microscope.UnlockSession();
            Assert.False(microscope.IsLocked);
        }

        [Fact]
        public void MicroscopeMadeWithAConfigurationWhileAnotherIsConnectedHandsOutItsFunctionGroups()
        {
            new MicroscopeImpl();

            var microscope = new MicroscopeImpl(Infrastructure.SALConfiguration.CreateDefault());

            Assert.NotNull(microscope.SpecimenExchange);
        }

        [Fact]
        public void DisposingOneMicroscopeLeavesAnotherConnectedWithItsFunctionGroups()
        {
            var microscope = new MicroscopeImpl();

            new MicroscopeImpl().Dispose();

            Assert.True(microscope.IsConnected());
            Assert.NotNull(microscope.Beams);
        }

        [Fact]
        public void BulkStageNavigationReportsItsPositionAndMoves()
        {
            var devices = (NavigationDevices.NavigationDevices)SalLogger.GetTarget(new MicroscopeImpl().NavigationDevices);
            var navigation = devices[NavigationDevice.BulkStage];
            var raw = new NavigationSystem { CoordinateSystem = PositioningCoordinateSystem.Raw, ViewType = StageNavigationViewType.EBeam };
            // The moves and readings are public members of the device's own (internal) class.
            object Call(string name, params object[] args) => navigation.GetType().GetMethod(name).Invoke(navigation, args);

            Call("Move", new NavigationPosition { Position = new Position { X = new Length(0.01), Y = new Length(-0.02) }, System = raw }, new NavigationStrategy());
            Call("MoveByOffset", new NavigationPosition { Position = new Position { X = new Length(0.005) }, System = raw }, new NavigationStrategy());
            var reported = (Position)Call("GetPosition", raw);

            Assert.Equal(NavigationDevice.BulkStage, Assert.Single(devices.AvailableDevices()));
            Assert.Equal(0.015, (double)reported.X, 9);
            Assert.Equal(-0.02, (double)reported.Y, 9);
            Assert.Equal(0.0, (double)reported.Z);
            Assert.Null(reported.BT);
            Assert.Equal(0.015, bulkStage.Current.x, 9);
        }
    }
}
