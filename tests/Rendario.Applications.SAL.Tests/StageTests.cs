// Jobs of the stage, specimen exchange, retractable device and vacuum function groups of the microscope access layer,
// over the in-memory object model of the instrument server.
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.RetractableDevices;
using Rendario.Applications.SAL.SpecimenExchange;
using Rendario.Applications.SAL.Vacuum;
using enDetectorType = Rendario.XT.Instrument.gen.enDetectorType;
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
    }
}
