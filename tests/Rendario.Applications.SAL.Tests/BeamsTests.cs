// Jobs of the microscope access layer's beams, alignments, auto functions and gas injection over the in-memory
// object model of the instrument server, through the function groups as the microscope implementation makes them.
using System;
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Alignments;
using Rendario.Applications.SAL.Beams;
using Rendario.Applications.SAL.GasInjection;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Metadata;
using Rendario.Common.Quantities;
using Rendario.XT.ObjectModel;
using Xunit;

namespace Rendario.Applications.SAL.Tests
{
    public class BeamsTests
    {
        private readonly ObjectModelNode objectModel = ObjectModelServer.Connect("beams");
        private readonly SessionInformation session = new SessionInformation("beams", string.Empty, string.Empty);

        private TInterface Create<TGroup, TInterface>()
        {
            return SalLogger.Create<TGroup, TInterface>(SALConfiguration.CreateDefault(), session);
        }

        [Fact]
        public void BeamsSwitchTheBeamAndSetHighVoltageSpotAndCurrentWithinTheirLimits()
        {
            objectModel.Add("Instrument.Beams.ElectronBeam", new ElectronBeamObject("ElectronBeam"));
            var omBeamIsOn = objectModel.Add("Instrument.Beams.ElectronBeam.BeamIsOn", new ControlItemBooleanObject(false));
            var omHighVoltage = objectModel.Add("Instrument.Beams.ElectronBeam.HV", new ControlItemFloatObject(2000, 200, 30000));
            var omSpot = objectModel.Add("Instrument.Beams.ElectronBeam.Spot", new ControlItemFloatObject(1, 1, 8));
            var beams = Create<BeamsFunctionGroup, IBeams>();
            var electronBeam = beams.ElectronBeam;

            electronBeam.BeamIsOn.TargetValue = true;
            Assert.True(omBeamIsOn.Value);
            Assert.True(electronBeam.BeamIsOn.ActualValue);
            electronBeam.BeamIsOn.TargetValue = false;
            Assert.False(electronBeam.BeamIsOn.ActualValue);

            electronBeam.HighVoltage.TargetValue = new Voltage(5000);
            Assert.Equal(5000, omHighVoltage.TargetValue);
            Assert.Equal(5000, (double)electronBeam.HighVoltage.ActualValue);
            Assert.Equal(30000, (double)electronBeam.HighVoltage.LogicalLimits.Max);
            Assert.Throws<ArgumentException>(() => electronBeam.HighVoltage.TargetValue = new Voltage(40000));
            Assert.Equal(5000, omHighVoltage.TargetValue);

            electronBeam.BeamSpot.TargetValue = 3;
            Assert.Equal(3, omSpot.TargetValue);

            // 16 pA is the current of spot 5 in the server's probe model, so the beam takes that spot.
            electronBeam.BeamCurrent.TargetValue = new Current(15e-12);
            Assert.Equal(5, omSpot.TargetValue);
            Assert.Throws<ArgumentOutOfRangeException>(() => electronBeam.BeamCurrent.TargetValue = new Current(0));
            Assert.Equal(new[] { BeamType.Electron }, beams.AvailableBeams);
        }

        [Fact]
        public void ElectronOpticsAlignmentAppliesAndReportsItsValues()
        {
            var omScanRotation = objectModel.Add("Instrument.Alignments.Optics.ScanRotation", new ControlItemFloatObject(0, -Math.PI, Math.PI));
            var omAutoRotation = objectModel.Add("Instrument.Alignments.Optics.AutoRotationIsOn", new ControlItemBooleanObject(false));
            // Made as the alignments function group makes it (that group waits for the navigation devices).
            var opticsType = typeof(IElectronOpticsAlignment).Assembly.GetType("Rendario.Applications.SAL.Alignments.ElectronOpticsAlignments");
            var optics = SalLogger.Wrap<IElectronOpticsAlignment>(Activator.CreateInstance(opticsType, session, "Instrument.Alignments.Optics"));

            optics.ScanRotation.TargetValue = 0.25;
            optics.AutoRotationIsOn.TargetValue = true;
            Assert.Throws<ArgumentException>(() => optics.ScanRotation.TargetValue = 4);
            omScanRotation.IsControllable = false;
            Assert.Throws<SALException>(() => optics.ScanRotation.TargetValue = 0.5);

            Assert.Equal(0.25, omScanRotation.TargetValue);
            Assert.Equal(0.25, optics.ScanRotation.ActualValue);
            Assert.True(omAutoRotation.Value);
            Assert.True(optics.AutoRotationIsOn.ActualValue);
        }

        [Fact]
        public void GasInjectionInsertsAndRetractsTheNeedleAndOpensAndClosesTheValve()
        {
            var omPort = objectModel.Add("Instrument.GIS.Port1", new GisPortObject("Port1", "Pt dep"));
            objectModel.Add("Instrument.GIS.Port1.Needle", new GisNeedleObject());
            var gis = Create<GasInjectionFunctionGroup, IGasInjection>().Gis;
            var port = gis.GetPortByGasType("Pt dep");

            port.Needle.Insert();
            Assert.Equal(NeedleState.Inserted, port.Needle.State);
            gis.RetractAllNeedles();
            Assert.Equal(NeedleState.Retracted, port.Needle.State);

            port.Open();
            Assert.Equal(GisValveState.Open, port.State);
            port.Close();
            Assert.Equal(GisValveState.Close, port.State);
            omPort.ValveItem.IsControllable = false;
            Assert.Throws<SALGasInjectionException>(() => port.Open());
            Assert.Equal(GisValveState.Close, port.State);
        }
    }
}
