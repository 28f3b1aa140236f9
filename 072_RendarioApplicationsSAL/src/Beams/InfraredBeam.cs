/*
 * Represents the infrared beam. The constructor binds bright-field, dark-field, horizontal field
 * width and scanning items to child paths of the beam's object model path. Initialize later
 * supplies the microscope used to look up the attached IR detector. Most members of the beam
 * interfaces throw NotSupportedException. The working ones return the items built in the
 * constructor or, for BeamTiltAngle, a fixed angle chosen by detector type. Until Initialize runs,
 * the detector lookup yields null and the tilt angle falls back to zero degrees.
 */
using System;
using System.Collections.Generic;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Metadata;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Beams
{
    // ## Class Declarations ################################################

    // Classes regarding the InfraredBeam and IInfraredBeam interface objects.

    // =====================================================================
    // InfraredBeam
    // =====================================================================
    internal class InfraredBeam : IInfraredBeam
    {
        #region constants

        /// <summary>
        /// the name of the ScanningInterface
        /// to be used in object model initialization
        /// </summary>
        private const string BeamScanningObjectModelName = "Scanning";

        #endregion // constants

        #region properties and fields

        /// <summary>
        /// Created through SalLogger.Create rather than new, like Scanning, so the stored reference
        /// is the interface returned by that factory.
        /// </summary>
        private readonly IHorizontalFieldWidth horizontalFieldWidth;

        /// <summary>
        /// The four field items below are built with new and returned unchanged by the BrightField,
        /// BrightFieldIsOn, DarkFieldIsOn and DarkField properties.
        /// </summary>
        private readonly IBrightFieldIsOn brightFieldIsOn;
        private readonly IBrightField brightFieldValue;
        private readonly IDarkFieldIsOn darkFieldIsOn;
        private readonly IDarkField darkFieldValue;

        /// <summary>
        /// Null until Initialize is called; the Detector property checks for that before any
        /// lookup.
        /// </summary>
        private IMicroscope microscope;

        public event EventHandler<EventArgs<bool>> PreBeamBlank;

        /// <summary>
        /// Tilt angles that BeamTiltAngle returns per attached detector type: both high-resolution
        /// types give 52 degrees, the LoTCsr type -26 degrees and the IR camera 0 degrees.
        /// </summary>
        readonly Angle HiResOpticalTiltAngle = new Angle(52, AngleUnit.Degree);
        readonly Angle HiResOpticalLowMagTiltAngle = new Angle(52, AngleUnit.Degree);
        readonly Angle NOCTiltAngle = new Angle(-26, AngleUnit.Degree);
        readonly Angle IRCameraDetectorTiltAngle = new Angle(0, AngleUnit.Degree);

        #endregion // properties and fields

        #region constructor ===========================================

        public InfraredBeam(ISessionInformation sessionInfo, IBeamSettings settings, string beamObjectModelName)
        {

            // Each child path is "<beam path>.<Name>"; for a beam path "A.B" this gives
            // "A.B.BrightFieldIsOn".
            string objectModelObjectName = string.Format("{0}.{1}", beamObjectModelName, "BrightFieldIsOn");
            brightFieldIsOn = new BrightFieldIsOn(sessionInfo, objectModelObjectName);

            objectModelObjectName = string.Format("{0}.{1}", beamObjectModelName, "BrightFieldValue");
            brightFieldValue = new BrightField(sessionInfo, objectModelObjectName);

            objectModelObjectName = string.Format("{0}.{1}", beamObjectModelName, "DarkFieldIsOn");
            darkFieldIsOn = new DarkFieldIsOn(sessionInfo, objectModelObjectName);

            objectModelObjectName = string.Format("{0}.{1}", beamObjectModelName, "DarkFieldValue");
            // Two statements share this line. The second reassigns the path to the
            // HorizontalFieldWidth child that the next line consumes, so any split or reorder must
            // keep that assignment before the Create call.
            darkFieldValue = new DarkField(sessionInfo, objectModelObjectName); objectModelObjectName = string.Format("{0}.{1}", beamObjectModelName, "HorizontalFieldWidth");

            horizontalFieldWidth = SalLogger.Create<HorizontalFieldWidth, IHorizontalFieldWidth>(sessionInfo, objectModelObjectName);

            // Scanning items live under the fixed child name held in BeamScanningObjectModelName.
            objectModelObjectName = string.Format("{0}.{1}", beamObjectModelName, BeamScanningObjectModelName);
            Scanning = SalLogger.Create<BeamScanningInfrared, IBeamScanning>(sessionInfo, objectModelObjectName);

            // Reads the target value through the HorizontalFieldWidth property, which returns the
            // field assigned above, so this line must stay after that assignment. Any exception
            // from the read or the casts propagates out of the constructor.
            double clearHfw = (double)(Length)HorizontalFieldWidth.TargetValue;
        }
        #endregion

        #region method

        /// <summary>
        /// Stores the microscope for later detector lookups. Calling it again replaces the
        /// microscope, and passing null makes Detector return null again.
        /// </summary>
        public void Initialize(IMicroscope microscope)
        {
            this.microscope = microscope;
        }

        #endregion
        #region IBeam interface =================================

        /// <summary>
        /// Assigned once in the constructor; the protected setter lets derived classes replace it.
        /// </summary>
        public IBeamScanning Scanning { get; protected set; }

        /// <summary>
        /// Members that throw NotSupportedException do so on every call, so callers cannot probe
        /// them for a value.
        /// </summary>
        public IHighVoltage HighVoltage
        {
            get { throw new NotSupportedException(); }
        }

        public IHorizontalFieldWidth HorizontalFieldWidth
        {
            get { return horizontalFieldWidth; }
        }

        public IBeamShift BeamShift
        {
            get { throw new NotSupportedException(); }
        }

        public virtual IHalfOpeningAngle HalfOpeningAngle
        {
            get { throw new NotSupportedException(); }
        }

        public IWorkingDistance WorkingDistance
        {
            get { throw new NotSupportedException(); }
        }

        public IMuiWorkingDistance MuiWorkingDistance
        {
            get { throw new NotSupportedException(); }
        }

        public IEucentricWorkingDistance EucentricWorkingDistance
        {
            get { throw new NotSupportedException(); }
        }

        public IBeamSpot BeamSpot
        {
            get { throw new NotSupportedException(); }
        }

        public IList<Voltage> PredefinedVoltages
        {
            get { throw new NotSupportedException(); }
        }

        public IList<Current> GetBeamCurrents()
        {
            throw new NotSupportedException();
        }

        public IList<Current> GetBeamCurrents(Voltage highVoltage)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Throws before using either argument, so no beam state changes.
        /// </summary>
        public void SetBeamCurrentAndHighVoltage(Current current, Voltage voltage)
        {
            throw new NotSupportedException();
        }

        public Angle BeamTiltAngle
        {
            get
            {
                // Zero degrees is returned when no detector is attached, when Initialize has not
                // run, or when the detector type matches no case below.
                Angle beamAngle = new Angle(0, AngleUnit.Degree);
                // Read once into a local so the detector lookup runs a single time per property
                // read.
                Detector detector = Detector;
                if (detector != null)
                {
                    // Example: an attached IrLoTCsr detector selects NOCTiltAngle, so the property
                    // returns -26 degrees.
                    switch (detector.DetType)
                    {
                        case DetectorType.HiResIrIris:
                            beamAngle = HiResOpticalTiltAngle;
                            break;
                        case DetectorType.HiResIrIrisLowMag:
                            beamAngle = HiResOpticalLowMagTiltAngle;
                            break;
                        case DetectorType.IrLoTCsr:
                            beamAngle = NOCTiltAngle;
                            break;
                        case DetectorType.IrCamera:
                            beamAngle = IRCameraDetectorTiltAngle;
                            break;
                    }
                }
                return beamAngle;
            }
        }

        /// <summary>
        /// Virtual, as is HalfOpeningAngle, so a derived class may return a value instead of
        /// throwing.
        /// </summary>
        public virtual IPixelRatioWidthOverHeight PixelRatioWidthOverHeight
        {
            get { throw new NotSupportedException(); }
        }

        #region expected answers

        /// <summary>
        /// The expected-answer methods, including both overloads taking an aperture index further
        /// down, all throw without doing any calculation.
        /// </summary>
        public Current GetExpectedBeamCurrent(Length apertureDiameter)
        {
            throw new NotSupportedException();
        }

        public Current GetExpectedBeamCurrent(Voltage highVoltage, double spot, Length apertureDiameter)
        {
            throw new NotSupportedException();
        }

        public Length GetExpectedBeamDiameter(Voltage voltage, double spot, Length apertureDiameter)
        {
            throw new NotSupportedException();
        }

        #endregion // expected answers

        #region Apertures

        public IApertures Apertures
        {
            get { throw new NotSupportedException(); }
        }

        #endregion // Apertures

        #endregion
        #region IInfraredBeam members ============================

        #region new properties

        public IStigmator Stigmator
        {
            get { throw new NotSupportedException(); }
        }

        public IMuiStigmator MuiStigmator
        {
            get { throw new NotSupportedException(); }
        }

        public IBeamSource Source
        {
            get { throw new NotSupportedException(); }
        }

        public IBeamBlanking BeamBlanker
        {
            get { throw new NotSupportedException(); }
        }

        public IBeamCurrent BeamCurrent
        {
            get { throw new NotSupportedException(); }
        }

        public IBeamCurrentIndex BeamCurrentIndex
        {
            get { throw new NotSupportedException(); }
        }

        public IBeamIsOn BeamIsOn
        {
            get { throw new NotSupportedException(); }
        }

        public IBeamDiameter BeamDiameter
        {
            get { throw new NotSupportedException(); }
        }

        public IScanRotation ScanRotation
        {
            get { throw new NotSupportedException(); }
        }

        /// <summary>
        /// The four field properties return the instances made in the constructor, so repeated
        /// reads give the same object.
        /// </summary>
        public IBrightField BrightField
        {
            get { return brightFieldValue; }
        }

        public IBrightFieldIsOn BrightFieldIsOn
        {
            get { return brightFieldIsOn; }
        }

        public IDarkFieldIsOn DarkFieldIsOn
        {
            get { return darkFieldIsOn; }
        }

        public IDarkField DarkField
        {
            get { return darkFieldValue; }
        }

        /// <summary>
        /// Queries the detector manager on each read instead of caching, so the result reflects the
        /// detector attached at the moment of the call.
        /// </summary>
        private Detector Detector
        {
            get
            {
                if (microscope != null)
                {
                    return microscope.Imaging.DetectorManager.GetAttachedDetector(BeamType.Ir);
                }
                return null;
            }
        }

        #endregion // new properties

        #region new methods

        public Current GetExpectedBeamCurrent(Voltage voltage, double spot, int apertureIndex)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Like its current counterpart above, this throws regardless of the arguments.
        /// </summary>
        public Length GetExpectedBeamDiameter(Voltage voltage, double spot, int apertureIndex)
        {
            throw new NotSupportedException();
        }

        #endregion // new methods

        #endregion

    }
}
