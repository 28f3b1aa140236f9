// Stands in for the instrument that the xT server describes in its object model and view server: a plain scanning
// electron microscope, which the server at every address holds from the start. It has the electron beam (beam on,
// high voltage, spot, horizontal field width) with its scanning source in quad 1 (a VCD detector in SEM mode, attached) and an
// auto contrast/brightness action on that source; the stage with its limits; the vacuum chamber; the load lock; one
// gas injection port (Pt deposition) with its needle and heater; the beam shutter and a backscatter detector port
// under the retractable devices; and the server's instrument info, message list and user session.
using Rendario.XT.Instrument.gen;

namespace Rendario.XT.ObjectModel
{
    public static class PlainInstrument
    {
        /// <summary>Places the instrument's objects in the object model and its scanning source in the view server.</summary>
        public static void Install(ObjectModelNode objectModel, ViewServerObject viewServer)
        {
            objectModel.Add("Instrument.Beams.ElectronBeam", new ElectronBeamObject("ElectronBeam"));
            objectModel.Add("Instrument.Beams.ElectronBeam.BeamIsOn", new ControlItemBooleanObject(false));
            objectModel.Add("Instrument.Beams.ElectronBeam.HV", new ControlItemFloatObject(2000, 200, 30000));
            objectModel.Add("Instrument.Beams.ElectronBeam.Spot", new ControlItemFloatObject(1, 1, 8));
            var horizontalFieldWidth = objectModel.Add("Instrument.Beams.ElectronBeam.HorizontalFieldWidth", new ControlItemFloatObject(100e-6, 1e-6, 1e-3));

            var stage = new StageObject(new Position { x = -0.05, y = -0.05, z = 0, t = -0.2, r = -7 }, new Position { x = 0.05, y = 0.05, z = 0.03, t = 1, r = 7 });
            objectModel.Add("Instrument.Positioning", stage);
            objectModel.Add("Instrument.Beams.ElectronBeam.Pos", stage);

            var source = objectModel.Add("Instrument.DataSources.DataSource1", new ImageDataSourceObject("DataSource1", enDBBeamType.dbbtElectron, horizontalFieldWidth));
            var vcd = new DetectorObject(enDetectorType.edtVCD, "VCD");
            var beam = new ViewBeamObject(enDBBeamType.dbbtElectron, source, new DetectorTypeObject(enDetectorType.edtVCD, new DetectorModeObject(enDetectorMode.Et_SEM, vcd)));
            var dualBeam = viewServer.DualBeam(1);
            dualBeam.ActiveBeam = dualBeam.ElectronBeam = beam;
            source.AttachDetector(beam.ActiveDetectorList.State, vcd);
            objectModel.Add("Instrument.AutoFunctions.AutoGainOffsets.ACB1", new AutoContrastBrightnessActionObject("ACB1", source));

            objectModel.Add("Instrument.Vacuum.Compartments.Chamber", new VacuumChamberObject());
            objectModel.Add("Instrument.Options.LoadLock", new LoadLockObject());

            var port = objectModel.Add("Instrument.GIS.Port1", new GisPortObject("Port1", "Pt dep"));
            objectModel.Add("Instrument.GIS.Port1.Needle", new GisNeedleObject());
            objectModel.Add("Instrument.GIS.Port1.Heater", new GisHeaterObject(port, 40));

            objectModel.Add("Instrument.RetractableDevices.Shutter", new RetractableDetectorObject("Shutter", default(enDetectorType)));
            objectModel.Add("Instrument.RetractableDevices.BsdPort", new RetractableDetectorObject("BsdPort", enDetectorType.edtCBS));

            objectModel.Add("Instrument.Service.InstrumentInfo", new InstrumentInfoObject { SystemType = "DualBeam", StageType = "150mm", InstrumentServerVersion = "7.6.1" });
            objectModel.Add("Instrument.Service.MessageList", new MessageListObject());
            objectModel.Add("Instrument.Service.Session", new SessionObject());
        }
    }
}
