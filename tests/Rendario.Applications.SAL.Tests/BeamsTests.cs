/*
 * Each test gets the SAL object under test either from a new MicroscopeImpl or by making an
 * internal class through reflection, drives its target values or actions, and checks the result on
 * both the SAL side and the matching item of the in-memory object model. Two object model nodes
 * are used: "localhost" holds the plain instrument the microscope talks to, and "beams" holds only
 * the objects that these tests add themselves. The extern alias lets MicroscopeImpl come from the
 * separately aliased microscope assembly.
 */
extern alias microscope;

// Jobs of the microscope access layer's beams, auto functions and gas injection, through the function groups that the
// microscope implementation hands out over the plain instrument of the in-memory instrument server, and of its
// electron optics alignment made as the alignments function group makes it.
using System;
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Alignments;
using Rendario.Applications.SAL.Imaging;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Metadata;
using Rendario.Common.Quantities;
using Rendario.XT.Common.gen;
using Rendario.XT.Instrument.gen;
using Rendario.XT.ObjectModel;
using Xunit;
using MicroscopeImpl = microscope::Rendario.Applications.SAL.Microscope.MicroscopeImpl;

namespace Rendario.Applications.SAL.Tests
{
    /// <summary>
    /// Each test builds its own SAL objects, but the "localhost" items it reads and changes are
    /// shared with every other test that connects to that node.
    /// </summary>
    public class BeamsTests
    {
        /// <summary>
        /// Objects that a test adds here are reached by the reflection-made classes through the
        /// session below, which names the same node.
        /// </summary>
        private readonly ObjectModelNode objectModel = ObjectModelServer.Connect("beams");
        private readonly ObjectModelNode localhost = ObjectModelServer.Connect("localhost");
        /// <summary>
        /// The session's first argument matches the node name of objectModel, so objects made with
        /// this session resolve their paths against what the tests add there.
        /// </summary>
        private readonly SessionInformation session = new SessionInformation("beams", string.Empty, string.Empty);

        [Fact]
        public void BeamsSwitchTheBeamAndSetHighVoltageSpotAndCurrentWithinTheirLimits()
        {
            var omBeamIsOn = (ControlItemBooleanObject)localhost.GetObject("Instrument.Beams.ElectronBeam.BeamIsOn");
            var omHighVoltage = (ControlItemFloatObject)localhost.GetObject("Instrument.Beams.ElectronBeam.HV");
            var omSpot = (ControlItemFloatObject)localhost.GetObject("Instrument.Beams.ElectronBeam.Spot");
            var beams = new MicroscopeImpl().Beams;
            var electronBeam = beams.ElectronBeam;

            // Writing the target value must reach the server item (checked right after) and come
            // back as the actual value.
            electronBeam.BeamIsOn.TargetValue = true;
            Assert.True(omBeamIsOn.Value);
            Assert.True(electronBeam.BeamIsOn.ActualValue);
            electronBeam.BeamIsOn.TargetValue = false;
            Assert.False(electronBeam.BeamIsOn.ActualValue);

            // 5000 V is within the logical limits, whose maximum is checked below as 30000 V.
            electronBeam.HighVoltage.TargetValue = new Voltage(5000);
            Assert.Equal(5000, omHighVoltage.TargetValue);
            Assert.Equal(5000, (double)electronBeam.HighVoltage.ActualValue);
            Assert.Equal(30000, (double)electronBeam.HighVoltage.LogicalLimits.Max);
            // 40000 V is above the 30000 V maximum, so the setter throws ArgumentException, and
            // the next assertion shows nothing was written, because the server target still reads
            // 5000.
            Assert.Throws<ArgumentException>(() => electronBeam.HighVoltage.TargetValue = new Voltage(40000));
            Assert.Equal(5000, omHighVoltage.TargetValue);

            electronBeam.BeamSpot.TargetValue = 3;
            Assert.Equal(3, omSpot.TargetValue);

            // 16 pA is the current of spot 5 in the server's probe model, so the beam takes that spot.
            Assert.Equal(16, (double)electronBeam.GetExpectedBeamCurrent(new Voltage(5000), 5, new Length(0)) * 1e12, 9);
            // A request of 15 pA is met by choosing a spot, and the server's spot target shows
            // which one: 5, the spot whose expected current is 16 pA.
            electronBeam.BeamCurrent.TargetValue = new Current(15e-12);
            Assert.Equal(5, omSpot.TargetValue);
            // A zero current is refused with ArgumentOutOfRangeException, which is a different
            // exception type from the high voltage limit check above.
            Assert.Throws<ArgumentOutOfRangeException>(() => electronBeam.BeamCurrent.TargetValue = new Current(0));
            // The plain instrument offers only the electron beam.
            Assert.Equal(new[] { BeamType.Electron }, beams.AvailableBeams);
        }

        [Fact]
        public void IonBeamDiameterIsLookedUpForTheCallersSpot()
        {
            // The fake ion beam is added before the SAL object is made, so the object finds it at
            // this path.
            objectModel.Add("Instrument.Beams.IonBeam", new SpotDiameterIonBeam());
            // The SAL ion beam class is looked up by its full name in the SAL assembly, then made
            // and called through reflection.
            var ionBeamType = typeof(IElectronOpticsAlignment).Assembly.GetType("Rendario.Applications.SAL.Beams.OMObjectIonBeam");
            var ionBeam = Activator.CreateInstance(ionBeamType, session, "Instrument.Beams.IonBeam");

            // The arguments are high voltage 30000, spot 3 and aperture diameter 1e-5, passed as
            // doubles.
            var diameter = (Length)ionBeamType.GetMethod("GetExpectedBeamDiameter").Invoke(ionBeam, new object[] { 30000.0, 3.0, 1e-5 });

            // The fake returns Spot * 1e-9, so 3 * 1e-9 = 3e-9 m shows that the caller's spot, and
            // not the high voltage or the aperture, reached the lookup.
            Assert.Equal(3e-9, (double)diameter, 15);
        }

        [Fact]
        public void ElectronOpticsAlignmentAppliesAndReportsItsValues()
        {
            // The item starts at 0 and is limited to -π..π, which the out-of-range write below
            // relies on.
            var omScanRotation = objectModel.Add("Instrument.Alignments.Optics.ScanRotation", new ControlItemFloatObject(0, -Math.PI, Math.PI));
            var omAutoRotation = objectModel.Add("Instrument.Alignments.Optics.AutoRotationIsOn", new ControlItemBooleanObject(false));
            // Made as the alignments function group makes it (that group waits for the navigation devices).
            var opticsType = typeof(IElectronOpticsAlignment).Assembly.GetType("Rendario.Applications.SAL.Alignments.ElectronOpticsAlignments");
            // Wrapping with SalLogger.Wrap matches the way the function group hands the alignment
            // out.
            var optics = SalLogger.Wrap<IElectronOpticsAlignment>(Activator.CreateInstance(opticsType, session, "Instrument.Alignments.Optics"));

            optics.ScanRotation.TargetValue = 0.25;
            optics.AutoRotationIsOn.TargetValue = true;
            // 4 is above π (about 3.14), so the write is refused with ArgumentException.
            Assert.Throws<ArgumentException>(() => optics.ScanRotation.TargetValue = 4);
            omScanRotation.IsControllable = false;
            // Once the item is not controllable, an in-range value is also refused, this time with
            // SALException.
            Assert.Throws<SALException>(() => optics.ScanRotation.TargetValue = 0.5);

            // Neither refused write reached the server, so the item keeps the 0.25 written first.
            Assert.Equal(0.25, omScanRotation.TargetValue);
            Assert.Equal(0.25, optics.ScanRotation.ActualValue);
            Assert.True(omAutoRotation.Value);
            Assert.True(optics.AutoRotationIsOn.ActualValue);
        }

        [Fact]
        public void AutoContrastBrightnessScansTheSourceSetsTheDetectorToTheTargetsAndStopsTheScanAgain()
        {
            var source = (ImageDataSourceObject)localhost.GetObject("Instrument.DataSources.DataSource1");
            var omAction = (AutoContrastBrightnessActionObject)localhost.GetObject("Instrument.AutoFunctions.AutoGainOffsets.ACB1");
            var microscope = new MicroscopeImpl();
            var acquisition = microscope.Imaging.ImageDataSourceManager.GetDefaultImageDataSource(BeamType.ELECTRON).AdornedImageAcquisition;
            var settings = new ImageGrabSettings(new ScanResolution(100, 60), new Time(2e-6));
            // One image is acquired at these settings before the auto function runs, and the same
            // settings are used for the checking image afterwards.
            acquisition.AcquireImage(settings);

            // When Start returns, the action has already finished and the source has already
            // stopped, as the next two assertions check.
            microscope.AutoFunctions.AutoContrastBrightness.Start(BeamType.ELECTRON);

            Assert.Equal(enActionState.as_Finished, omAction.State);
            Assert.Equal(enDataSourceState.enDataSourceState_Stopped, source.State);
            using (var pixels = acquisition.AcquireImage(settings).Image.GetReadAccess<byte>())
            {
                // A particle now reads as the white target (90 % of 255), the ground between particles as the black one.
                Assert.InRange(pixels[5, 5], 229, 230);
                // The black target is 10 % of 255, which is 25.5, so 25 or 26 is accepted.
                Assert.InRange(pixels[0, 0], 25, 26);
            }
        }

        [Fact]
        public void GasInjectionInsertsTheNeedleOpensTheValveAndHeatsThePort()
        {
            var omPort = (GisPortObject)localhost.GetObject("Instrument.GIS.Port1");
            var gis = new MicroscopeImpl().GasInjection.Gis;
            var port = gis.GetPortByGasType("Pt dep");

            port.Needle.Insert();
            Assert.Equal(NeedleState.Inserted, port.Needle.State);
            // Retracting all needles also retracts the needle of this port.
            gis.RetractAllNeedles();
            Assert.Equal(NeedleState.Retracted, port.Needle.State);

            port.Open();
            Assert.Equal(GisValveState.Open, port.State);
            port.Close();
            Assert.Equal(GisValveState.Close, port.State);

            // Enabling temperature control puts the port at its set point at once, which here
            // reads 40.
            port.EnableTemperatureControl();
            Assert.True(port.IsTemperatureAtSetPoint);
            Assert.Equal(40, (double)port.Temperature);
            port.DisableTemperatureControl();
            Assert.False(port.IsTemperatureAtSetPoint);

            // Making the valve item not controllable makes Open throw SALGasInjectionException,
            // and the valve state stays Close.
            omPort.ValveItem.IsControllable = false;
            try
            {
                Assert.Throws<SALGasInjectionException>(() => port.Open());
                Assert.Equal(GisValveState.Close, port.State);
            }
            finally
            {
                // The "localhost" item is shared with the other tests, so it is made controllable
                // again even if an assertion above fails.
                omPort.ValveItem.IsControllable = true;
            }
        }

        /// <summary>An ion beam whose expected diameter is the spot it is asked for, in nanometres.</summary>
        private class SpotDiameterIonBeam : Rendario.XT.Instrument.gen.IIonBeam
        {
            /// <summary>
            /// Only get_ExpectedBeamDiameter gives a value; every other member returns null or
            /// throws NotSupportedException, so the diameter test fails if the lookup goes through
            /// any of them.
            /// </summary>
            public ControlItemFloat HV => null;

            /// <summary>
            /// The spot is returned as nanometres in metres, for example spot 3 gives 3e-9.
            /// </summary>
            public double get_ExpectedBeamDiameter(double HV, double Spot, double ApertureDiameter) => Spot * 1e-9;

            public double get_BeamDefinitionApertureDiameter(int BeamCurrentIndex) => throw new NotSupportedException();

            public double get_ExpectedBeamCurrentForBCIndex(double HV, int BeamCurrentIndex) => throw new NotSupportedException();

            public double get_ExpectedBeamDiameterForBCIndex(double HV, int BeamCurrentIndex) => throw new NotSupportedException();

            public double get_MeasuredBeamCurrent(double HV, int ApertureIndex) => throw new NotSupportedException();

            public double get_MeasuredBeamCurrentForBCIndex(double HV, int BeamCurrentIndex, int ApertureIndex) => throw new NotSupportedException();

            public double get_ExpectedBeamCurrent(double HV, double Spot, double ApertureDiameter) => throw new NotSupportedException();
        }
    }
}
