/*
 * Represents the infrared beam: the constructor creates the horizontal-field-width and scanning
 * components from dotted object-model names, and Initialize later supplies the microscope used to
 * find the detector attached to the Ir beam. BeamTiltAngle maps that detector's type to a fixed
 * angle, while the bright- and dark-field properties build new control objects on each read and
 * the expected current and diameter methods return constants.
 */
using Rendario.Common.Metadata;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Beams
{
    internal class InfraredBeam : IInfraredBeam
    {
        private const string brightFieldIsOnObjectModelName = "BrightFieldIsOn";
        private const string brightFieldValueObjectModelName = "BrightFieldValue";
        private const string darkFieldIsOnObjectModelName = "DarkFieldIsOn";
        private const string darkFieldValueObjectModelName = "DarkFieldValue";

        private const string beamScanningObjectModelName = "Scanning";
        private const string horizontalFieldWidthObjectModelName = "HorizontalFieldWidth";

        /// <summary>
        /// Fixed tilts per detector type, read only by BeamTiltAngle.
        /// </summary>
        readonly Rendario.Common.Quantities.Angle HiResOpticalTiltAngle = new Rendario.Common.Quantities.Angle(52, Rendario.Common.Quantities.AngleUnit.degree);
        readonly Rendario.Common.Quantities.Angle HiResOpticalLowMagTiltAngle = new Rendario.Common.Quantities.Angle(52, Rendario.Common.Quantities.AngleUnit.degree);
        readonly Rendario.Common.Quantities.Angle NOCTiltAngle = new Rendario.Common.Quantities.Angle(-26, Rendario.Common.Quantities.AngleUnit.degree);
        readonly Rendario.Common.Quantities.Angle IRCameraDetectorTiltAngle = new Rendario.Common.Quantities.Angle(0, Rendario.Common.Quantities.AngleUnit.degree);

        readonly IHorizontalFieldWidth horizontalFieldWidth;
        private IMicroscope microscope;
        readonly Rendario.Applications.SAL.Infrastructure.ISessionInformation sessionInfo;

        IBeamScanning beamScanning;

        public InfraredBeam(Infrastructure.ISessionInformation sessionInfo, Infrastructure.IBeamSettings settings, string beamObjectModelName)
        {
            string horizontalFieldWidthComponentName = string.Format("{0}.{1}", beamObjectModelName, horizontalFieldWidthObjectModelName);
            // With beam name "IR" the component is "IR.HorizontalFieldWidth"; the scanning name
            // below follows the same pattern.
            horizontalFieldWidth = SalLogger.Create<HorizontalFieldWidth, IHorizontalFieldWidth>(sessionInfo, horizontalFieldWidthComponentName);

            // Scanning expects to be given the name it should look for in the OM. This is not an OM object itself
            string scanningComponentName = string.Format("{0}.{1}", beamObjectModelName, beamScanningObjectModelName);
            // Scanning is created for BeamType.Ir, the same type used to look up the attached
            // detector.
            beamScanning = SalLogger.Create<BeamScanning, IBeamScanning>(sessionInfo, scanningComponentName, BeamType.Ir);

            this.sessionInfo = sessionInfo;
        }

        /// <summary>
        /// Until this is called Detector returns null, so BeamTiltAngle yields 0 degrees; passing
        /// null restores that state.
        /// </summary>
        public void Initialize(IMicroscope microscope)
        {
            this.microscope = microscope;
        }

        public IBrightField BrightField
        {
            get
            {
                // A new item is built on each read with value 0 and limits 0 to 100, so state is
                // not carried between reads; the name is the literal "BrightField", not one of the
                // constants above.
                return new BrightField(this.sessionInfo, "BrightField",
                    0.0, new Limits<double>(0.0, 100.0));
            }
        }

        public IBrightFieldIsOn BrightFieldIsOn
        {
            get
            {
                // These on/off items use the bare constant names, not names prefixed with the beam
                // object name.
                return new BrightFieldIsOn(this.sessionInfo, brightFieldIsOnObjectModelName);
            }
        }

        public IDarkFieldIsOn DarkFieldIsOn
        {
            get
            {
                return new DarkFieldIsOn(this.sessionInfo, darkFieldIsOnObjectModelName);
            }
        }

        public IDarkField DarkField
        {
            get
            {
                return new DarkField(this.sessionInfo, darkFieldValueObjectModelName,
                    0.0, new Limits<double>(0.0, 100.0));
            }
        }

        public Angle BeamTiltAngle
        {
            get
            {
                // Default for no microscope, no attached detector or a detector type not listed
                // below.
                Angle tiltAngle = new Angle(0, AngleUnit.degree);

                Detector attachedDetector = Detector;
                if (attachedDetector != null)
                {
                    // For example a NOC detector gives -26 degrees, a ThermalInfrared detector 0
                    // degrees, and both DynamicObjectiveCorrection types 52 degrees.
                    switch (attachedDetector.DetType)
                    {
                        case DetectorType.DynamicObjectiveCorrectionCalibration:
                            tiltAngle = HiResOpticalTiltAngle;
                            break;
                        case DetectorType.DynamicObjectiveCorrectionHighSpeedHighResolution:
                            tiltAngle = HiResOpticalLowMagTiltAngle;
                            break;
                        case DetectorType.NOC:
                            tiltAngle = NOCTiltAngle;
                            break;
                        case DetectorType.ThermalInfrared:
                            tiltAngle = IRCameraDetectorTiltAngle;
                            break;
                    }
                }
                return tiltAngle;
            }
        }

        public IHorizontalFieldWidth HorizontalFieldWidth
        {
            get { return horizontalFieldWidth; }
        }

        public IBeamScanning Scanning
        {
            get { return beamScanning; }
        }

        private Detector Detector
        {
            get
            {
                // Each read asks the microscope's DetectorManager afresh, so the tilt follows
                // detector changes without caching.
                if (this.microscope != null)
                {
                    return this.microscope.Imaging.DetectorManager.GetAttachedDetector(BeamType.Ir);
                }
                return null;
            }
        }

        public Current GetExpectedBeamCurrent(Voltage voltage, double spot, int apertureIndex)
        {
            // Returns the same current for any voltage, spot and aperture index; the diameter
            // method below does likewise.
            return new Current(0.00001);
        }

        public Length GetExpectedBeamDiameter(Voltage voltage, double spot, int apertureIndex)
        {
            return new Length(0.00001);
        }
    }
}
