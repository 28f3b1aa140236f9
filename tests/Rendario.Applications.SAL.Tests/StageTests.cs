/*
 * Each test gets its function group from a fresh MicroscopeImpl and drives it. The outcome is read
 * back either through the same group or from the stage node in the object model. Transitions are
 * checked in pairs (insert then retract, load then unload, pump then vent), and the state in
 * between is captured in locals before the reverse call. The last test builds its own buffer-cycle
 * actions, whose work flips which of them is startable, and puts a time bound on the wait for
 * Enable.
 */
extern alias microscope;

// Jobs of the stage, specimen exchange, retractable device and vacuum function groups of the microscope access layer,
// as the microscope implementation hands them out over the plain instrument of the in-memory instrument server.
using System;
using System.Linq;
using System.Threading.Tasks;
using Rendario.Applications.SAL.Alignments;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.Positioning;
using Rendario.Applications.SAL.RetractableDevices;
using Rendario.Applications.SAL.Vacuum;
using Rendario.Common.Quantities;
using Rendario.XT.ObjectModel;
using Xunit;
using MicroscopeImpl = microscope::Rendario.Applications.SAL.Microscope.MicroscopeImpl;
using SalRetractableDeviceState = Rendario.Applications.SAL.RetractableDeviceState;

namespace Rendario.Applications.SAL.Tests
{
    public class StageTests
    {
        /// <summary>
        /// Only tests that read or add nodes directly use this; the others reach the server through
        /// MicroscopeImpl.
        /// </summary>
        private readonly ObjectModelNode objectModel = ObjectModelServer.Connect("localhost");

        [Fact]
        public void RetractableDetectorIsListedAndInsertsAndRetracts()
        {
            var manager = new MicroscopeImpl().RetractableDevices.RetractableDeviceManager;

            // Single fails the test if the list holds no BSE device or more than one.
            var detector = manager.DeviceList.Single(device => device.DeviceType == RetractableDeviceType.BSE);
            detector.Insert();
            // State and CanInsert are captured between Insert and Retract, because after Retract
            // they would show the retracted values.
            var inserted = detector.State.ActualValue;
            var canInsertWhenInserted = detector.CanInsert.ActualValue;
            detector.Retract();

            Assert.Equal(SalRetractableDeviceState.Inserted, inserted);
            Assert.False(canInsertWhenInserted);
            Assert.Equal(SalRetractableDeviceState.NotInserted, detector.State.ActualValue);
        }

        [Fact]
        public void SpecimenCarrierIsLoadedOntoTheStageAndUnloadedThroughTheLoadLock()
        {
            var exchange = new MicroscopeImpl().SpecimenExchange;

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
            var chamber = new MicroscopeImpl().Vacuum.Chamber;

            // This is read before any action, so the chamber starts out Open in this server.
            var vented = chamber.ChamberState;
            chamber.Pump.Start();
            var pumped = chamber.ChamberState;
            chamber.Vent.Start();

            Assert.Equal(VacuumState.Open, vented);
            Assert.Equal(VacuumState.HighVacuum, pumped);
            Assert.Equal(VacuumState.Open, chamber.ChamberState);
        }

        [Fact]
        public void StageMovesTiltsAndRotatesWithinItsLimits()
        {
            var stage = (StageObject)objectModel.GetObject("Instrument.Positioning");
            var positioning = new MicroscopeImpl().Positioning;

            positioning.Move(new Position { X = new Length(0.01), Y = new Length(-0.02) }, PositioningMoveMode.Absolute, PositioningCoordinateSystem.Raw);
            var first = positioning.GetPosition(PositioningCoordinateSystem.Raw);
            // Only X is given here, and the checks show that Y keeps -0.02 from the first move, so
            // coordinates left unset stay where they were.
            positioning.Move(new Position { X = new Length(0.03) }, PositioningMoveMode.Absolute, PositioningCoordinateSystem.Raw);
            // The stage refuses an X of 0.2, and the asserts show that it stays at X 0.03 after
            // the refusal.
            var refused = Assert.Throws<SALPositioningException>(() => positioning.Move(new Position { X = new Length(0.2) }, PositioningMoveMode.Absolute, PositioningCoordinateSystem.Raw));
            // The absolute tilt sets t to 0.5, and the relative rotation adds 1 to r, which ends
            // at 1.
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

        [Fact]
        public void ContinuousPumpingEnableReturnsOnceTheBufferCycleIsDisabled()
        {
            ActionObject disable = null, enable = null;
            // Both locals are declared first so that each delegate can refer to the other; running
            // DisableCycle makes only EnableCycle startable, and EnableCycle does the reverse.
            disable = objectModel.Add("Instrument.Alignments.Vacuum.Buffer.DisableCycle", new ActionObject("DisableCycle", () => { disable.IsStartable = false; enable.IsStartable = true; }));
            enable = objectModel.Add("Instrument.Alignments.Vacuum.Buffer.EnableCycle", new ActionObject("EnableCycle", () => { enable.IsStartable = false; disable.IsStartable = true; }));
            enable.IsStartable = false;
            var pumping = new ContinuousPumpingOption(new SessionInformation("localhost", string.Empty, string.Empty), "Instrument.Alignments.Vacuum.ContinuousPumping");

            // Running Enable through Task.Run with a ten second Wait keeps a hanging Enable from
            // blocking the run; Wait returns false on timeout and the assert fails.
            Assert.True(Task.Run(() => pumping.Enable()).Wait(TimeSpan.FromSeconds(10)));
            Assert.True(pumping.IsActive);
        }
    }
}
