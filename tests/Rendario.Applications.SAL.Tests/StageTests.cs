// Jobs of the stage, specimen exchange, retractable device and vacuum function groups of the microscope access layer,
// over the in-memory object model of the instrument server.
using System;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.Positioning;
using Rendario.Applications.SAL.RetractableDevices;
using Rendario.Applications.SAL.SpecimenExchange;
using Rendario.Applications.SAL.Vacuum;
using Rendario.Common.Quantities;
using enDetectorType = Rendario.XT.Instrument.gen.enDetectorType;
using XtPosition = Rendario.XT.Instrument.gen.Position;
using Rendario.XT.ObjectModel;
using Xunit;
using SalRetractableDeviceState = Rendario.Applications.SAL.RetractableDeviceState;

namespace Rendario.Applications.SAL.Tests
{
    public class StageTests
    {
        private readonly ObjectModelNode objectModel = ObjectModelServer.Connect("localhost");
        private readonly SessionInformation session = new SessionInformation("localhost", string.Empty, string.Empty);

        [Fact]
        public void ShutterInsertsAndRetractsThroughTheRetractableDevices()
        {
            objectModel.Add("Instrument.RetractableDevices.Shutter", new RetractableDetectorObject("Shutter", default(enDetectorType)));
            var devices = SalLogger.Create<RetractableDevicesFunctionGroup, IRetractableDevices>(SALConfiguration.CreateDefault(), session);

            var shutter = devices.RetractableDeviceManager[RetractableDeviceType.BeamShutter];
            var retracted = shutter.State.ActualValue;
            shutter.Insert();
            var inserted = shutter.State.ActualValue;
            var canInsertWhenInserted = shutter.CanInsert.ActualValue;
            shutter.Retract();

            Assert.Equal(SalRetractableDeviceState.NotInserted, retracted);
            Assert.Equal(SalRetractableDeviceState.Inserted, inserted);
            Assert.False(canInsertWhenInserted);
            Assert.Equal(SalRetractableDeviceState.NotInserted, shutter.State.ActualValue);
            Assert.True(shutter.CanInsert.ActualValue);
        }

        [Fact]
        public void SpecimenCarrierIsLoadedOntoTheStageAndUnloadedThroughTheLoadLock()
        {
            objectModel.Add("Instrument.Options.LoadLock", new LoadLockObject());
            var exchange = SalLogger.Create<SpecimenExchangeFunctionGroup, ISpecimenExchange>(SALConfiguration.CreateDefault(), session, null);

            exchange.Load();
            var onStageAfterLoad = exchange.SpecimenCarrierOnStagePresent.ActualValue;
            var onArmAfterLoad = exchange.SpecimenCarrierOnArmPresent.ActualValue;
            exchange.Unload();

            Assert.True(onStageAfterLoad);
            Assert.False(onArmAfterLoad);
            Assert.False(exchange.SpecimenCarrierOnStagePresent.ActualValue);
            Assert.True(exchange.SpecimenCarrierOnArmPresent.ActualValue);
        }

        [Fact]
        public void VacuumChamberPumpsAndVents()
        {
            objectModel.Add("Instrument.Vacuum.Compartments.Chamber", new VacuumChamberObject());
            var vacuum = SalLogger.Create<VacuumFunctionGroup, IVacuum>(SALConfiguration.CreateDefault(), session);

            var vented = vacuum.Chamber.ChamberState;
            vacuum.Chamber.Pump.Start();
            var pumped = vacuum.Chamber.ChamberState;
            vacuum.Chamber.Vent.Start();

            Assert.Equal(VacuumState.Open, vented);
            Assert.Equal(VacuumState.HighVacuum, pumped);
            Assert.Equal(VacuumState.Open, vacuum.Chamber.ChamberState);
        }

        [Fact]
        public void StageMovesTiltsAndRotatesWithinItsLimits()
        {
            var stage = new StageObject(new XtPosition { x = -0.05, y = -0.05, z = 0, t = -0.2, r = -7 }, new XtPosition { x = 0.05, y = 0.05, z = 0.03, t = 1, r = 7 });
            objectModel.Add("Instrument.Positioning", stage);
            objectModel.Add("Instrument.Beams.ElectronBeam.Pos", stage);
            var positioning = SalLogger.Create<PositioningFunctionGroupCapProbe, IPositioning>(SALConfiguration.CreateDefault(), session);

            positioning.Move(new Position { X = new Length(0.01), Y = new Length(-0.02) }, PositioningMoveMode.Absolute, PositioningCoordinateSystem.Raw);
            var first = positioning.GetPosition(PositioningCoordinateSystem.Raw);
            positioning.Move(new Position { X = new Length(0.03) }, PositioningMoveMode.Absolute, PositioningCoordinateSystem.Raw);
            var refused = Assert.Throws<SALPositioningException>(() => positioning.Move(new Position { X = new Length(0.2) }, PositioningMoveMode.Absolute, PositioningCoordinateSystem.Raw));
            positioning.TiltEucentric(new Angle(0.5), PositioningMoveMode.Absolute);
            positioning.RotateCompucentric(new Angle(1), PositioningMoveMode.Relative);

            Assert.Equal(0.01, (double)first.X);
            Assert.Equal(-0.02, (double)first.Y);
            Assert.Equal(0.03, stage.Current.x);
            Assert.Equal(-0.02, stage.Current.y);
            Assert.Contains("Cannot move stage", refused.Message);
            Assert.Equal(0.5, stage.Current.t);
            Assert.Equal(1, stage.Current.r);
        }
    }
}
