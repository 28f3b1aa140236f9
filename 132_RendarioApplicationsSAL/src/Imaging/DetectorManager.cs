/*
 * Extends the base detector manager with more detector types, each registered with its class and a
 * delegate that copies properties between a cached Detector and a platform detector. Each delegate
 * takes the platform detector, the cached detector and a flag. When the flag is true it pushes
 * cached values onto the platform, and when false it reads platform values into the cache. The ICE
 * delegate copies three voltages. The CBS and ABS delegates copy the enable state and polarity of
 * four quadrant segments, with ABS using a remapped segment order. The overrides near the end set
 * the active beam, detector type and mode on ViewServerLib objects, and add an infrared beam
 * mapping when it is configured.
 */
using System;
using ApplicationServices;
using Common;
using Rendario.Applications.SAL.Beams;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Metadata;

namespace Rendario.Applications.SAL.Imaging
{
    [Serializable]
    public class DetectorManager : DetectorManagerBase
    {
        public DetectorManager(ISALConfiguration configuration, ISessionInformation sessionInfo, IBeams beams)
            : base(configuration, sessionInfo, beams)
        {
        }

        protected override void InitializeSupportedDetectorList()
        {
            // The base registrations run first, so the entries below are added on top of them. Vcd
            // reuses SingleBSDDetectorProperties, and both Meridian E types share
            // MeridianEDetectorProperties.
            base.InitializeSupportedDetectorList();
            detectorTypeList.Add(DetectorType.HiResOptical, new DetectorSpecifics(typeof(DetectorHiResOptical), HiResOpticalDetectorProperties));
            detectorTypeList.Add(DetectorType.HiResOpticalLowMag, new DetectorSpecifics(typeof(DetectorHiResOpticalLowMag), HiResOpticalLowMagDetectorProperties));
            detectorTypeList.Add(DetectorType.Vcd, new DetectorSpecifics(typeof(DetectorVCD), SingleBSDDetectorProperties));
            detectorTypeList.Add(DetectorType.Ice, new DetectorSpecifics(typeof(DetectorICE), ICEDetectorProperties));
            detectorTypeList.Add(DetectorType.CBS, new DetectorSpecifics(typeof(DetectorCBS), CBSDetectorProperties));
            detectorTypeList.Add(DetectorType.ABS, new DetectorSpecifics(typeof(DetectorABS), ABSDetectorProperties));
            detectorTypeList.Add(DetectorType.MeridianE1, new DetectorSpecifics(typeof(DetectorMerE1), MeridianEDetectorProperties));
            detectorTypeList.Add(DetectorType.MeridianE2, new DetectorSpecifics(typeof(DetectorMerE2), MeridianEDetectorProperties));
        }
        /// <summary>
        /// Returns the detector unchanged in both directions, so for both Meridian E types the
        /// platform detector and the flag are ignored.
        /// </summary>
        private Detector MeridianEDetectorProperties(xTInstrument.IDetector det, Detector detector, bool setOnPlatform)
        {            
            return detector;
        }
        /// <summary>
        /// No properties are copied either way; the cached detector is returned unchanged.
        /// </summary>
        private Detector HiResOpticalDetectorProperties(xTInstrument.IDetector det, Detector detector, bool setOnPlatform)
        {
            return detector;
        }

        /// <summary>
        /// Same pass-through as the HiResOptical delegate: nothing is read or written.
        /// </summary>
        private Detector HiResOpticalLowMagDetectorProperties(xTInstrument.IDetector det, Detector detector, bool setOnPlatform)
        {            
            return detector;
        }
        /// <summary>
        /// Used for Vcd. It copies nothing and returns the cached detector unchanged.
        /// </summary>
        private Detector SingleBSDDetectorProperties(xTInstrument.IDetector det, Detector detector, bool setOnPlatform)
        {            
            return detector;
        }


        /// <summary>
        /// Copy/Sets the cached DetectorICE properties/on to the physical platform detector
        /// </summary>
        /// <returns>The passed detector object</returns>
        protected virtual Detector ICEDetectorProperties(xTInstrument.IDetector det, Detector detector, bool setOnPlatform)
        {            
            // A direct cast: a platform detector that does not implement IICE throws
            // InvalidCastException here, and t is null only when det itself is null.
            var t = (xTInstrument.IICE)det;
            // "as" yields null for a wrong cached type, which turns a type mismatch into the
            // ArgumentException below instead of an InvalidCastException.
            var f = detector as DetectorICE;
            if (f == null)
            {
                throw new ArgumentException(string.Format("Detector parameter has to be of type {0}", typeof(DetectorICE)));
            }
            if (setOnPlatform)
            {
                // A null platform detector, or one that is not selectable, goes to the base
                // class's not-supported exception instead of being written.
                if (t != null && t.IsSelectable)
                {
                    // Only InVacuum mode writes voltages. A selectable detector in any other mode
                    // returns without changes and without an exception.
                    if (detector.Detectormode == DetectorMode.InVacuum)
                    {
                        ControlItemFloat converter;
                        t.ConverterVoltage(out converter);
                        // Each cached voltage is nullable and is pushed only when it has a value.
                        // For example, a cache holding only Grid = 5 changes the grid voltage and
                        // leaves converter and scintillator untouched.
                        if (f.Converter != null)
                        {
                            converter.SetTargetValue(f.Converter.Value, enCallType.ct_Async);
                        }
                        ControlItemFloat scintillator;
                        t.ScintillatorVoltage(out scintillator);
                        if (f.Scintillator != null)
                        {
                            scintillator.SetTargetValue(f.Scintillator.Value, enCallType.ct_Async);
                        }
                        ControlItemFloat grid;
                        t.GridVoltage(out grid);
                        if (f.Grid != null)
                        {
                            grid.SetTargetValue(f.Grid.Value, enCallType.ct_Async);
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
                // The read branch has no null, selectable or mode check. It overwrites all three
                // cached voltages with the platform's current values.
                ControlItemFloat converter;
                t.ConverterVoltage(out converter);
                f.Converter = converter.Value;
                ControlItemFloat scintillator;
                t.ScintillatorVoltage(out scintillator);
                f.Scintillator = scintillator.Value;
                ControlItemFloat grid;
                t.GridVoltage(out grid);
                f.Grid = grid.Value;
            }
            return detector;
        }

        /// <summary>
        /// Copy/Sets the cached DetectorCBS properties/on to the physical platform detector.
        /// </summary>
        /// <returns>The passed detector object</returns>
        protected virtual Detector CBSDetectorProperties(xTInstrument.IDetector platformdetector, Detector detector, bool setonplatform)
        {
            // Both casts are direct. A wrong platform or cached type throws InvalidCastException,
            // so the ArgumentException is reached only when detector is null.
            var t = (xTInstrument.IQuadBSD)platformdetector;
            var f = (DetectorCBS)detector;
            if (f == null)
            {
                throw new ArgumentException(string.Format("Detector parameter has to be of type {0}", typeof(DetectorCBS)));
            }
            if (setonplatform)
            {
                if (t != null && t.IsSelectable)
                {
                    // CBS writes in both InVacuum and Combined modes. ICE writes only in InVacuum.
                    if (detector.Detectormode == DetectorMode.InVacuum || detector.Detectormode == DetectorMode.Combined)
                    {
                        // Enabled is always copied, but polarity only for an enabled segment. A
                        // disabled segment keeps whatever polarity the platform already had.
                        t.A.Enabled = f.A.Enable;
                        if (f.A.Enable == true) 
                            t.A.Polarity = (f.A.Polarity == Polarity.Positive)
                            ? xTInstrument.enPolarity.ep_Positive : xTInstrument.enPolarity.ep_Negative;

                        // The platform's second segment is exposed as lowercase b. It maps
                        // straight to cached B, just as A, C and D map to their own letters.
                        t.b.Enabled = f.B.Enable;
                        if (f.B.Enable == true)
                            t.b.Polarity = (f.B.Polarity == Polarity.Positive)
                            ? xTInstrument.enPolarity.ep_Positive : xTInstrument.enPolarity.ep_Negative;

                        t.C.Enabled = f.C.Enable;
                        if (f.C.Enable == true)
                            t.C.Polarity = (f.C.Polarity == Polarity.Positive)
                            ? xTInstrument.enPolarity.ep_Positive : xTInstrument.enPolarity.ep_Negative;

                        t.D.Enabled = f.D.Enable;
                        if (f.D.Enable == true)
                            t.D.Polarity = (f.D.Polarity == Polarity.Positive)
                            ? xTInstrument.enPolarity.ep_Positive : xTInstrument.enPolarity.ep_Negative;
                    }
                }
                else
                {
                    ThrowDetectorNotSupportedException(detector);
                }
            }
            else
            {
                // Any platform polarity other than ep_Positive is read back as Negative. Each of
                // the four segments is copied letter for letter.
                f.A.Polarity = (t.A.Polarity == xTInstrument.enPolarity.ep_Positive)
                            ? Polarity.Positive : Polarity.Negative;
                f.A.Enable = t.A.Enabled;

                f.B.Polarity = (t.b.Polarity == xTInstrument.enPolarity.ep_Positive)
                            ? Polarity.Positive : Polarity.Negative;
                f.B.Enable = t.b.Enabled;

                f.C.Polarity = (t.C.Polarity == xTInstrument.enPolarity.ep_Positive)
                            ? Polarity.Positive : Polarity.Negative;
                f.C.Enable = t.C.Enabled;

                f.D.Polarity = (t.D.Polarity == xTInstrument.enPolarity.ep_Positive)
                            ? Polarity.Positive : Polarity.Negative;
                f.D.Enable = t.D.Enabled;
            }
            return detector;
        }

        /// <summary>
        /// Copy/Sets the cached DetectorABS properties/on to the physical platform detector.
        /// </summary>
        /// <returns>The passed detector object</returns>
        protected virtual Detector ABSDetectorProperties(xTInstrument.IDetector platformdetector, Detector detector, bool setonplatform)
        {
            // Same casting and null rules as the CBS delegate, with DetectorABS as the cached
            // type.
            var t = (xTInstrument.IQuadBSD)platformdetector;
            var f = (DetectorABS)detector;
            if (f == null)
            {
                throw new ArgumentException(string.Format("Detector parameter has to be of type {0}", typeof(DetectorABS)));
            }
            if (setonplatform)
            {
                if (t != null && t.IsSelectable)
                {
                    // Writes only in InVacuum or Combined mode, as for CBS.
                    if (detector.Detectormode == DetectorMode.InVacuum || detector.Detectormode == DetectorMode.Combined)
                    {
                        // The ABS segments map onto platform segments out of letter order: Inner
                        // goes to A, C to b, A to C, and B to D. For example, disabling cached A
                        // disables platform segment C.
                        t.A.Enabled = f.Inner.Enable;
                        if (f.Inner.Enable == true)
                            t.A.Polarity = (f.Inner.Polarity == Polarity.Positive)
                            ? xTInstrument.enPolarity.ep_Positive : xTInstrument.enPolarity.ep_Negative;

                        t.b.Enabled = f.C.Enable;
                        if (f.C.Enable == true)
                            t.b.Polarity = (f.C.Polarity == Polarity.Positive)
                            ? xTInstrument.enPolarity.ep_Positive : xTInstrument.enPolarity.ep_Negative;

                        t.C.Enabled = f.A.Enable;
                        if (f.A.Enable == true)
                            t.C.Polarity = (f.A.Polarity == Polarity.Positive)
                            ? xTInstrument.enPolarity.ep_Positive : xTInstrument.enPolarity.ep_Negative;

                        t.D.Enabled = f.B.Enable;
                        if (f.B.Enable == true)
                            t.D.Polarity = (f.B.Polarity == Polarity.Positive)
                            ? xTInstrument.enPolarity.ep_Positive : xTInstrument.enPolarity.ep_Negative;
                    }
                }
                else
                {
                    ThrowDetectorNotSupportedException(detector);
                }
            }
            else
            {
                // The read branch applies the inverse of the write mapping: platform C becomes A,
                // D becomes B, b becomes C, and A becomes Inner. This way a push followed by a
                // read returns the same segments.
                f.A.Polarity = (t.C.Polarity == xTInstrument.enPolarity.ep_Positive)
                            ? Polarity.Positive : Polarity.Negative;
                f.A.Enable = t.C.Enabled;

                f.B.Polarity = (t.D.Polarity == xTInstrument.enPolarity.ep_Positive)
                            ? Polarity.Positive : Polarity.Negative;
                f.B.Enable = t.D.Enabled;

                f.C.Polarity = (t.b.Polarity == xTInstrument.enPolarity.ep_Positive)
                            ? Polarity.Positive : Polarity.Negative;
                f.C.Enable = t.b.Enabled;

                f.Inner.Polarity = (t.A.Polarity == xTInstrument.enPolarity.ep_Positive)
                            ? Polarity.Positive : Polarity.Negative;
                f.Inner.Enable = t.A.Enabled;
            }
            return detector;
        }

        /// <summary>
        /// The interface is cast to the concrete ViewServerLib.Beam before assignment. An object of
        /// any other type throws InvalidCastException.
        /// </summary>
        protected override void SetDataSourceActiveBeam(ViewServerLib.IDualBeamDataSource source, ViewServerLib.IBeam beam)
        {
            source.ActiveBeam = (ViewServerLib.Beam)beam;
        }

        /// <summary>
        /// The detector type interface is cast to ViewServerLib.DetectorType before it is set as
        /// the beam's active type.
        /// </summary>
        protected override void SetBeamActiveDetectorType(ViewServerLib.IBeam vbeam, ViewServerLib.IDetectorType dtt)
        {
            vbeam.ActiveDetectorList.ActiveDetectorType = (ViewServerLib.DetectorType)dtt;
        }

        /// <summary>
        /// The mode interface is cast to ViewServerLib.DetectorMode before it is set as the active
        /// mode on the platform detector type.
        /// </summary>
        protected override void SetActivePlatformDetectorMode(ViewServerLib.IDetectorType platformDetectorType, ViewServerLib.IDetectorMode platformDetectorMode)
        {
            platformDetectorType.ActiveDetectorMode = (ViewServerLib.DetectorMode)platformDetectorMode;
        }

        protected override void InitializeBeamMap()
        {
            // The base map is built first. The infrared entry is added only when BT_IR is
            // configured, so lookups for it fail otherwise.
            base.InitializeBeamMap();

            // The lambda is stored, not run, so the infrared beam is fetched from whichever data
            // source is passed in at lookup time.
            if(IsConfigured(BeamType.BT_IR))
                beamMap.Add(BeamType.BT_IR, (ds) => { return ds.Beams.InfraredBeam; });
        }
    }
}
