/*
 * Extends the shared detector manager for this platform. It registers further detector types, each
 * paired with a detail class and a handler that copies detector-specific settings between a
 * platform detector and a settings object. It also adds an infrared beam lookup when that beam is
 * configured. Each handler takes a setOnPlatform flag: true pushes the settings to the hardware,
 * and false reads the hardware back into the settings object, which is then returned. The
 * set-active overrides pass ViewServer interfaces down as their concrete classes. Both
 * initializers call the base first, so the entries here come on top of the base ones.
 */
using System;
using Rendario.Applications.SAL.Imaging;
using Rendario.Applications.SAL.Beams;
using Rendario.Applications.SAL.Infrastructure;

using XTDetectorMode = Rendario.XT.ViewServer.gen.DetectorMode;
using XTDetectorType = Rendario.XT.ViewServer.gen.DetectorType;
using XTDualBeamDataSource = Rendario.XT.ViewServer.gen.IDualBeamDataSource;
using XTBeam = Rendario.XT.ViewServer.gen.Beam;
using XTBeams = Rendario.XT.ViewServer.gen.IBeams;
using XTPlatformDetector = Rendario.XT.Instrument.gen.IDetector;
using XTPolarity = Rendario.XT.Instrument.gen.enPolarity;
using XTControlItemFloat= Rendario.XT.Common.gen.ControlItemFloat;
using XTBestContrastBsdDetector = Rendario.XT.Instrument.gen.IBestContrastBSD;
using XTIQuad = Rendario.XT.Instrument.gen.IQuadBSD;
using XTISegment = Rendario.XT.Instrument.gen.ISegment;
using XTDetectorList = Rendario.XT.ViewServer.gen.IDetectorList;

namespace Rendario.Applications.SAL.Imaging
{
    [Serializable]
    public class DetectorManager : DetectorManagerBase
    {
        public DetectorManager(ISALConfiguration configuration, ISessionInformation sessionInfo, IBeams beams) : base(configuration, sessionInfo, beams) 
        {
        }

        /// <summary>
        /// Runs the base registration first, then adds eight more types, each pairing a detector
        /// class with the handler used to exchange its settings.
        /// </summary>
        protected override void InitializeSupportedDetectorList()
        {
            base.InitializeSupportedDetectorList();

            // Identify new detectors
            detectorTypeList.Add(DetectorType.HiResOptical, new DetectorSpecifics(typeof(DetectorHiResOptical),
                HiResOpticalDetectorProperties));
            detectorTypeList.Add(DetectorType.HiResOpticalLoMag, new DetectorSpecifics(typeof(DetectorHiResOpticalLowMag),
                HiResOpticalLowMagDetectorProperties));
            // VCD reuses the single-BSD handler, which passes the detector through unchanged.
            detectorTypeList.Add(DetectorType.VCD, new DetectorSpecifics(typeof(DetectorVCD), SingleBSDDetectorProperties));
            detectorTypeList.Add(DetectorType.ICE, new DetectorSpecifics(typeof(DetectorICE), ICEDetectorProperties));
            detectorTypeList.Add(DetectorType.CBS, new DetectorSpecifics(typeof(DetectorCBS), CBSDetectorProperties));
            detectorTypeList.Add(DetectorType.ABS, new DetectorSpecifics(typeof(DetectorABS), ABSDetectorProperties));
            // Both Mera types share one handler; like the other pass-through handlers below, it
            // exchanges no settings and returns the detector as given.
            detectorTypeList.Add(DetectorType.Mera1, new DetectorSpecifics(typeof(DetectorMerE1), MeridianEDetectorProperties));
            detectorTypeList.Add(DetectorType.Mera2, new DetectorSpecifics(typeof(DetectorMerE2), MeridianEDetectorProperties));
        }
        
        #region device mode handling

        /// <summary>
        /// Returns the settings object untouched in both directions, so no Meridian-specific values
        /// reach or leave the platform.
        /// </summary>
        private Detector MeridianEDetectorProperties(XTPlatformDetector det, Detector detector, bool setOnPlatform)
        {
            return detector;
        }

        private Detector HiResOpticalDetectorProperties(XTPlatformDetector det, Detector detector, bool setOnPlatform)
        {
            return detector;
        }

        private Detector HiResOpticalLowMagDetectorProperties(XTPlatformDetector det, Detector detector, bool setOnPlatform)
        {
            return detector;
        }

        private Detector SingleBSDDetectorProperties(XTPlatformDetector det, Detector detector, bool setOnPlatform)
        {
            return detector;
        }

        /// <summary>
        /// Exchanges the converter, scintillator and grid voltages of an ICE detector. With
        /// setOnPlatform, the stored values become control-item targets; otherwise the current
        /// platform values are copied into the settings.
        /// </summary>
        protected virtual Detector ICEDetectorProperties(XTPlatformDetector det, Detector detector, bool setOnPlatform)
        {
            // Hard cast: a platform detector of another type throws InvalidCastException here,
            // while a null stays null.
            Rendario.XT.Instrument.gen.IICE iceDetector = (Rendario.XT.Instrument.gen.IICE)det;
            // 'as' turns a wrong settings type into null, which the check below reports as an
            // ArgumentException.
            DetectorICE iceSettings = detector as DetectorICE;

            if (iceSettings == null)
            {
                throw new ArgumentException(string.Format("Detector parameter has to be of type {0}", typeof(DetectorICE)));
            }

            XTControlItemFloat controlItem;
            if (setOnPlatform)
            {
                // Pushing needs a selectable ICE detector; otherwise the base helper is asked to
                // throw that the detector is unsupported.
                if (iceDetector != null && iceDetector.IsSelectable)
                {
                    // Voltages are only written in SemAndTLD mode; in any other mode the call
                    // returns without touching the platform.
                    if (detector.Detectormode == DetectorMode.SemAndTLD)
                    {
                        // Each getter hands back its control item through the out variable, which
                        // is reused for all three voltages. A null setting skips its write, so the
                        // platform keeps its current value; for example, with only Grid set, just
                        // the grid voltage changes.
                        iceDetector.ConverterVoltage(out controlItem);
                        if (iceSettings.Converter != null)
                        {
                            controlItem.SetTargetValue((double)iceSettings.Converter, XT.Common.gen.enCallType.enCallTypeUnknown);
                        }
                        iceDetector.ScintillatorVoltage(out controlItem);
                        if (iceSettings.Scintillator != null)
                        {
                            controlItem.SetTargetValue((double)iceSettings.Scintillator, XT.Common.gen.enCallType.enCallTypeUnknown);
                        }
                        iceDetector.GridVoltage(out controlItem);
                        if (iceSettings.Grid != null)
                        {
                            controlItem.SetTargetValue((double)iceSettings.Grid, XT.Common.gen.enCallType.enCallTypeUnknown);
                        }
                    }
                }
                else
                {
                    ThrowDetectorNotSupportedException(detector);
                }
            }
            else
            {
                // Reading back overwrites all three settings with the platform values, regardless
                // of mode and without checking selectability.
                iceDetector.ConverterVoltage(out controlItem);
                iceSettings.Converter = controlItem.Value;
                iceDetector.ScintillatorVoltage(out controlItem);
                iceSettings.Scintillator = controlItem.Value;
                iceDetector.GridVoltage(out controlItem);
                iceSettings.Grid = controlItem.Value;
            }
            return detector;
        }

        /// <summary>
        /// Exchanges the enable state and polarity of the four quadrant segments between a quad
        /// backscatter platform detector and the CBS settings, segment for segment.
        /// </summary>
        protected virtual Detector CBSDetectorProperties(XTPlatformDetector platformdetector, Detector detector, bool setonplatform)
        {
            XTIQuad quaddetector = (XTIQuad)platformdetector;
            // A direct cast fails with InvalidCastException on a non-CBS detector, so the null
            // check below only rejects a null argument.
            DetectorCBS cbsdetector = (DetectorCBS)detector;
            if (cbsdetector == null)
            {
                throw new ArgumentException(
                    string.Format("Detector parameter has to be of type {0}", typeof(DetectorCBS)));
            }
            if (setonplatform)
            {
                if (quaddetector != null && quaddetector.IsSelectable)
                {
                    // Segments are written in SemAndTLD and StemOnly modes only; other modes leave
                    // the platform detector as it is.
                    if (detector.Detectormode == DetectorMode.SemAndTLD ||
                        detector.Detectormode == DetectorMode.StemOnly)
                    {
                        // Segments map one to one, A to A through D to D. Enabled is always
                        // copied, but polarity only for enabled segments, so a disabled segment
                        // keeps whatever polarity the platform had.
                        quaddetector.A.Enabled = cbsdetector.A.Enable;
                        if (cbsdetector.A.Enable)
                            quaddetector.A.Polarity = cbsdetector.A.Polarity.Equals(Polarity.Positive) ? XTPolarity.enPolarityPositive : XTPolarity.enPolarityNegative;

                        quaddetector.B.Enabled = cbsdetector.B.Enable;
                        if (cbsdetector.B.Enable)
                            quaddetector.B.Polarity = cbsdetector.B.Polarity.Equals(Polarity.Positive) ? XTPolarity.enPolarityPositive : XTPolarity.enPolarityNegative;

                        quaddetector.C.Enabled = cbsdetector.C.Enable;
                        if (cbsdetector.C.Enable)
                            quaddetector.C.Polarity = cbsdetector.C.Polarity.Equals(Polarity.Positive) ? XTPolarity.enPolarityPositive : XTPolarity.enPolarityNegative;

                        quaddetector.D.Enabled = cbsdetector.D.Enable;
                        if (cbsdetector.D.Enable)
                            quaddetector.D.Polarity = cbsdetector.D.Polarity.Equals(Polarity.Positive) ? XTPolarity.enPolarityPositive : XTPolarity.enPolarityNegative;
                    }
                }
                else
                {
                    ThrowDetectorNotSupportedException(detector);
                }
            }
            else
            {
                // Reading copies polarity and enable state for all four segments, disabled or not;
                // any platform polarity other than positive becomes Negative.
                cbsdetector.A.Polarity = quaddetector.A.Polarity.Equals(XTPolarity.enPolarityPositive) ? Polarity.Positive : Polarity.Negative;
                cbsdetector.A.Enable = quaddetector.A.Enabled;

                cbsdetector.B.Polarity = quaddetector.B.Polarity.Equals(XTPolarity.enPolarityPositive) ? Polarity.Positive : Polarity.Negative;
                cbsdetector.B.Enable = quaddetector.B.Enabled;

                cbsdetector.C.Polarity = quaddetector.C.Polarity.Equals(XTPolarity.enPolarityPositive) ? Polarity.Positive : Polarity.Negative;
                cbsdetector.C.Enable = quaddetector.C.Enabled;

                cbsdetector.D.Polarity = quaddetector.D.Polarity.Equals(XTPolarity.enPolarityPositive) ? Polarity.Positive : Polarity.Negative;
                cbsdetector.D.Enable = quaddetector.D.Enabled;
            }
            return detector;
        }

        /// <summary>
        /// Works like the CBS handler on the same quad interface, but the settings' Inner, A, B and
        /// C segments land on differently named quad segments.
        /// </summary>
        protected virtual Detector ABSDetectorProperties(XTPlatformDetector platformdetector, Detector detector, bool setonplatform)
        {
            XTIQuad quaddetector = (XTIQuad)platformdetector;
            DetectorABS absdetector = (DetectorABS)detector;
            if (absdetector == null)
            {
                throw new ArgumentException(
                    string.Format("Detector parameter has to be of type {0}", typeof(DetectorABS)));
            }
            if (setonplatform)
            {
                if (quaddetector != null && quaddetector.IsSelectable)
                {
                    if (detector.Detectormode == DetectorMode.SemAndTLD ||
                        detector.Detectormode == DetectorMode.StemOnly)
                    {
                        // The mapping is Inner to quad A, C to B, A to C and B to D. For example,
                        // enabling only the settings' A segment with Negative polarity enables
                        // quad C and sets it negative, while quad A, B and D are disabled with
                        // their polarity left as is.
                        quaddetector.A.Enabled = absdetector.Inner.Enable;
                        if (absdetector.Inner.Enable)
                            quaddetector.A.Polarity = absdetector.Inner.Polarity.Equals(Polarity.Positive) ? XTPolarity.enPolarityPositive : XTPolarity.enPolarityNegative;

                        quaddetector.B.Enabled = absdetector.C.Enable;
                        if (absdetector.C.Enable)
                            quaddetector.B.Polarity = absdetector.C.Polarity.Equals(Polarity.Positive) ? XTPolarity.enPolarityPositive : XTPolarity.enPolarityNegative;

                        quaddetector.C.Enabled = absdetector.A.Enable;
                        if (absdetector.A.Enable)
                            quaddetector.C.Polarity = absdetector.A.Polarity.Equals(Polarity.Positive) ? XTPolarity.enPolarityPositive : XTPolarity.enPolarityNegative;

                        quaddetector.D.Enabled = absdetector.B.Enable;
                        if (absdetector.B.Enable)
                            quaddetector.D.Polarity = absdetector.B.Polarity.Equals(Polarity.Positive) ? XTPolarity.enPolarityPositive : XTPolarity.enPolarityNegative;
                    }
                }
                else
                {
                    ThrowDetectorNotSupportedException(detector);
                }
            }
            else
            {
                // Mirrors the push mapping: quad C fills A, D fills B, B fills C and A fills
                // Inner.
                absdetector.A.Polarity = quaddetector.C.Polarity.Equals(XTPolarity.enPolarityPositive) ? Polarity.Positive : Polarity.Negative;
                absdetector.A.Enable = quaddetector.C.Enabled;

                absdetector.B.Polarity = quaddetector.D.Polarity.Equals(XTPolarity.enPolarityPositive) ? Polarity.Positive : Polarity.Negative;
                absdetector.B.Enable = quaddetector.D.Enabled;

                absdetector.C.Polarity = quaddetector.B.Polarity.Equals(XTPolarity.enPolarityPositive) ? Polarity.Positive : Polarity.Negative;
                absdetector.C.Enable = quaddetector.B.Enabled;

                absdetector.Inner.Polarity = quaddetector.A.Polarity.Equals(XTPolarity.enPolarityPositive) ? Polarity.Positive : Polarity.Negative;
                absdetector.Inner.Enable = quaddetector.A.Enabled;
            }
            return detector;
        }

        /// <summary>
        /// The data source takes the concrete Beam class, so the cast throws if beam is some other
        /// IBeam implementation.
        /// </summary>
        protected override void SetDataSourceActiveBeam(XTDualBeamDataSource source, Rendario.XT.ViewServer.gen.IBeam beam)
        {
            source.ActiveBeam = (XTBeam)beam;
        }

        /// <summary>
        /// Same pattern: the ViewServer interface is cast to its concrete class before assignment.
        /// </summary>
        protected override void SetBeamActiveDetectorType(Rendario.XT.ViewServer.gen.IBeam vbeam, Rendario.XT.ViewServer.gen.IDetectorType dtt)
        {
            vbeam.ActiveDetectorList.ActiveDetectorType = (Rendario.XT.ViewServer.gen.DetectorType)dtt;
        }

        protected override void SetActivePlatformDetectorMode(Rendario.XT.ViewServer.gen.IDetectorType platformDetectorType, Rendario.XT.ViewServer.gen.IDetectorMode platformDetectorMode)
        {
            platformDetectorType.ActiveDetectorMode = (Rendario.XT.ViewServer.gen.DetectorMode)platformDetectorMode;
        }

        #endregion

        /// <summary>
        /// After the base entries, adds an infrared entry only when that beam type is configured,
        /// so other systems have no infrared key in the map.
        /// </summary>
        protected override void InitializeBeamMap()
        {
            base.InitializeBeamMap();
            if (IsConfigured(Rendario.Common.Metadata.BeamType.InfraRed))
            {
                // The lambda runs on each lookup, casting the passed data source's Beams to the
                // ViewServer beams interface and reading its infrared beam.
                beamMap.Add(Rendario.Common.Metadata.BeamType.InfraRed, (ds) =>
                {
                    return ((XTBeams)ds.Beams).InfraredBeam;
                });
            }
        }
    }
}
