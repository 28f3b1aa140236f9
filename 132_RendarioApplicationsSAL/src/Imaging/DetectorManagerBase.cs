/*
 * Translates requests made in terms of beam type, detector type, detector mode and quad index into
 * operations on the view server's per-quad data sources and on the instrument's detector objects.
 * The constructor takes one "DualBeam" data source from each view and numbers them 1, 2, 3 and so
 * on. It then builds a table that maps each detector type to a Detector subclass and a property
 * handler, and a map from each configured beam to an accessor for it. Public calls validate the
 * beam and quad, resolve an IBeam through beamMap and dataSourceMap, and locate the platform
 * detector type and mode with GetDetectorData. They then attach the detector, or read and write
 * generic gain/offset plus type-specific settings. Presets are cached in presetList by
 * SearchCriteria. Derived classes decide how the active beam, detector type and detector mode are
 * actually switched.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

using Rendario.Common.Metadata;
using Rendario.Common.Quantities;
using Rendario.Common.Types;
using Rendario.Applications.SAL.Beams;
using Rendario.Applications.SAL.Exceptions;
using Rendario.Applications.SAL.Infrastructure;

using xTInstrument;
using ViewServerLib;
using Common;

namespace Rendario.Applications.SAL.Imaging
{
    /// <summary>
    /// Derived classes must supply the three abstract setters (data source active beam, beam active
    /// detector type, platform detector mode); everything else here resolves objects and reads or
    /// writes their values through those hooks.
    /// </summary>
    [Serializable()]
    public abstract class DetectorManagerBase : IDetectorManager
    {
        #region private fields

        /// <summary>
        /// Used to build every object-model accessor this class creates (gain/offset tables,
        /// detector presets, TLD filter parameters) and, in the constructor, to enumerate the view
        /// server's views.
        /// </summary>
        private readonly ISessionInformation sessionInfo;

        /// <summary>
        /// Grows only: SearchForPreset appends each newly created preset and finds existing ones by
        /// a linear IsEqual scan, so repeated lookups with equal criteria reuse the same preset
        /// object.
        /// </summary>
        internal List<DetectorPresetItem> presetList;

        /// <summary>
        /// Keys are quad indexes assigned in view enumeration order, starting at 1; GetBeam and
        /// SetDataSourceActiveBeam index it directly, so a quad with no corresponding view raises
        /// KeyNotFoundException there.
        /// </summary>
        protected Dictionary<int, IDualBeamDataSource> dataSourceMap;	//quadIndex -> dataSource
        /// <summary>
        /// Holds only the beams that were configured when the manager was built; GetBeam turns a
        /// missing key into SALImagingException, while SetDataSourceActiveBeam indexes it without
        /// that translation.
        /// </summary>
        protected Dictionary<Rendario.Common.Metadata.BeamType, BeamHandler> beamMap;

        /// <summary>
        /// Types present here get their own Detector subclass and property handler; any other type
        /// falls back to a plain Detector and only the generic gain/offset handling.
        /// </summary>
        protected Dictionary<DetectorType, DetectorSpecifics> detectorTypeList;

        /// <summary>
        /// Supplies AvailableBeams for IsConfigured and ThrowIfBeamNotAvailable, and the electron
        /// beam's current lens mode when preset search criteria are built.
        /// </summary>
        protected Rendario.Applications.SAL.Beams.IBeams beams;

        //NOTE error code for a property that does not exist on platform 
        //(the underlying call to the platform reports it as being outside the range of [int][long][short])
        private const Int32 ObjectDoesNotExistErrorCode = -2147467259;

        /// <summary>
        /// GetOffsetGain swallows a COMException carrying this code or E_NOTIMPL while reading the
        /// offset; any other COM error code is rethrown.
        /// </summary>
        public const int E_UNEXPECTED = -2147418113;
        public const int E_NOTIMPL = -2147467263;

        #endregion

        #region OM objects
        /// <summary>
        /// TLD filter parameters; TldDetectorProperties reads or writes them only when the object
        /// model reports them as available, so tools without them are silently skipped.
        /// </summary>
        private ObjectModelParameterBoolean pbEnableCustomFilter;
        private ObjectModelParameterFloat pfFilterDwellTime;

        /// <summary>
        /// Activation is driven by comparing pbSEFilteringIsActive first, so each action is
        /// executed only when the requested state differs from the current one.
        /// </summary>
        private ObjectModelAction aSEFilteringActivate;
        private ObjectModelAction aSEFilteringDeactivate;
        private ObjectModelParameterBoolean pbSEFilteringIsActive;
        /// <summary>
        /// Energy limits are pushed only when secondary electron filtering is requested and the SAL
        /// detector carries a value for the limit.
        /// </summary>
        private ObjectModelControlItemFloat cfSEFilteringMinimalEnergy;
        private ObjectModelControlItemFloat cfSEFilteringMaximalEnergy;

        #endregion

        /// <summary>
        /// Order matters: beams must be assigned before InitializeBeamMap, which reads
        /// beams.AvailableBeams through IsConfigured. Both initializers are virtual and run here,
        /// so a derived override executes before the derived constructor body.
        /// </summary>
        protected DetectorManagerBase(ISALConfiguration configuration, ISessionInformation sessionInfo, IBeams beams)
        {
            this.sessionInfo = sessionInfo;

            presetList = new List<DetectorPresetItem>();

            this.beams = beams;

            // These accessors are created once for the fixed TLD paths whether or not a TLD
            // exists; availability is checked each time they are used.
            pbEnableCustomFilter = new ObjectModelParameterBoolean(sessionInfo, "Instrument.Detectors.TLD.EnableCustomFilterControl");
            pfFilterDwellTime = new ObjectModelParameterFloat(sessionInfo, "Instrument.Detectors.TLD.FilterDwellTime");

            aSEFilteringActivate = new ObjectModelAction(sessionInfo, "Instrument.Detectors.TLD.SecondaryElectronsFiltering.Activate");
            aSEFilteringDeactivate = new ObjectModelAction(sessionInfo, "Instrument.Detectors.TLD.SecondaryElectronsFiltering.Deactivate");
            pbSEFilteringIsActive = new ObjectModelParameterBoolean(sessionInfo, "Instrument.Detectors.TLD.SecondaryElectronsFiltering.IsActive");
            cfSEFilteringMaximalEnergy = new ObjectModelControlItemFloat(sessionInfo, "Instrument.Detectors.TLD.SecondaryElectronsFiltering.MaximalEnergy");
            cfSEFilteringMinimalEnergy = new ObjectModelControlItemFloat(sessionInfo, "Instrument.Detectors.TLD.SecondaryElectronsFiltering.MinimalEnergy");

            // Quads are numbered by view order: with four views the keys are 1, 2, 3 and 4, which
            // matches the 1 to 4 range accepted by ThrowIfQuadOutOfRange.
            dataSourceMap = new Dictionary<int, IDualBeamDataSource>();
            int quad = 1;
            foreach (View view in sessionInfo.ViewServer.Views)
            {
                // Each view is expected to expose a data source named "DualBeam" that can be cast
                // to IDualBeamDataSource; a failing cast aborts construction.
                IDualBeamDataSource dataSource = (IDualBeamDataSource)view.Datasources["DualBeam"];
                dataSourceMap.Add(quad, dataSource);
                ++quad;
            }

            // Builds the two lookup tables every later call relies on: detector type to class and
            // handler, and beam type to beam accessor.
            InitializeSupportedDetectorList();
            InitializeBeamMap();
        }

        /// <summary>
        /// STEM3 uses the comma-string segment handler, whereas STEM3Plus and STEM4 share the
        /// eleven-segment family handler with different Detector classes. Dictionary.Add throws on
        /// a duplicate key, so an override that calls this base version must not re-add these
        /// types.
        /// </summary>
        protected virtual void InitializeSupportedDetectorList()
        {
            detectorTypeList = new Dictionary<DetectorType, DetectorSpecifics>();

            // Platform Detector Type CDEM
            DetectorSpecifics cdem = new DetectorSpecifics(typeof(DetectorCDEM), this.CdemDetectorProperties);
            detectorTypeList.Add(DetectorType.CDEM, cdem);

            // Platform Detector Type TLD
            DetectorSpecifics tld = new DetectorSpecifics(typeof(DetectorTLD), this.TldDetectorProperties);
            detectorTypeList.Add(DetectorType.TLD, tld);

            // Platform Detector Type ETD
            DetectorSpecifics etd = new DetectorSpecifics(typeof(DetectorETD), this.EtdDetectorProperties);
            detectorTypeList.Add(DetectorType.ETD, etd);

            // Platform Detector Type STEM3
            DetectorSpecifics stem3 = new DetectorSpecifics(typeof(DetectorSTEM3), this.STEM3DetectorProperties);
            detectorTypeList.Add(DetectorType.STEM3, stem3);
            // STEM3Plus is created as DetectorSTEM3Plus, which the family handler checks to also
            // allow BrightField and DarkField segment mapping.
            DetectorSpecifics stem3family = new DetectorSpecifics(typeof(DetectorSTEM3Plus), this.Stem3FamilyDetectorProperties);
            detectorTypeList.Add(DetectorType.STEM3Plus, stem3family);
            // Platform Detector Type STEM4
            DetectorSpecifics stem4 = new DetectorSpecifics(typeof(DetectorSTEM4), this.Stem3FamilyDetectorProperties);
            // STEM4 reuses the family handler, but as a plain family detector it gets segment
            // mapping only in Imaging, ColorMapping and Angular modes.
            detectorTypeList.Add(DetectorType.STEM4, stem4);

        }

        /// <summary>
        /// Built lazily on first access of QuadIndexMap and never rebuilt.
        /// </summary>
        private Dictionary<BeamType, int> fullQuadIndexMap;
        /// <summary>
        /// Fixed default quad per beam, independent of how many views exist: Electron 1, Ion 2,
        /// Optical 3, ExtEnv 4. For example, GetDualBeamDataSource(Ion) reads dataSourceMap[2].
        /// </summary>
        protected Dictionary<BeamType, int> QuadIndexMap
        {
            get
            {
                if (fullQuadIndexMap == null)
                {
                    fullQuadIndexMap = new Dictionary<BeamType, int>();
                    fullQuadIndexMap.Add(BeamType.Electron, 1);
                    fullQuadIndexMap.Add(BeamType.Ion, 2);
                    fullQuadIndexMap.Add(BeamType.ExtEnv, 4);
                    fullQuadIndexMap.Add(BeamType.Optical, 3);
                }

                return fullQuadIndexMap;
            }
        }

        /// <summary>
        /// Each entry is a delegate that picks the matching IBeam out of a given data source, so
        /// one map serves every quad. Only Electron, Ion and Optical can be added here, each only
        /// when configured, so GetBeam reports any other beam as not supported unless an override
        /// adds it.
        /// </summary>
        protected virtual void InitializeBeamMap()
        {
            beamMap = new Dictionary<BeamType, BeamHandler>();
            if (IsConfigured(BeamType.Electron))
            {
                beamMap.Add(BeamType.Electron, delegate(IDualBeamDataSource ds) { return ds.Beams.ElectronBeam; });
            }
            if (IsConfigured(BeamType.Ion))
            {
                beamMap.Add(BeamType.Ion, delegate(IDualBeamDataSource ds) { return ds.Beams.IonBeam; });
            }

            if (IsConfigured(BeamType.Optical))
            {
                beamMap.Add(BeamType.Optical, delegate(IDualBeamDataSource ds) { return ds.Beams.OpticalBeam; });
            }
        }

        /// <summary>
        /// Looks for a gain/offset table first under "Instrument.Detectors.{DetType}", then under
        /// "Instrument.Detectors.Detectors.{Name}". The out values are zeroed first, so a false
        /// return still leaves them at 0; any exception from GetLimits also yields false.
        /// </summary>
        public bool TryGetGainOffsetLimits(Detector detector, out double minGain, out double maxGain, out double minOffset, out double maxOffset)
        {
            OMObjectGainOffsetTable gainOffsetTable = new OMObjectGainOffsetTable(sessionInfo, string.Format("Instrument.Detectors.{0}", detector.DetType));
            // Zeroing before any early return satisfies the out contract and gives callers a
            // defined value on failure.
            minGain = maxGain = minOffset = maxOffset = 0d;
            if (!gainOffsetTable.IsAvailable)
            {
                gainOffsetTable = new OMObjectGainOffsetTable(sessionInfo, "Instrument.Detectors.Detectors." + detector.Name);
                if (!gainOffsetTable.IsAvailable)
                    return false;
            }

            try
            {
                gainOffsetTable.GetLimits(out minGain, out maxGain, out minOffset, out maxOffset);
                return true;
            }
            catch { return false; }
        }

        /// <summary>
        /// Uses the same two-path table lookup as TryGetGainOffsetLimits. Contrast and brightness
        /// are passed to the forward lookup in fractional form, and gain and offset stay 0 when the
        /// table is missing or the lookup throws.
        /// </summary>
        public bool TryGetGainOffset(Detector detector, Percent contrast, Percent brightness, out double gain, out double offset)
        {
            OMObjectGainOffsetTable gainOffsetTable = new OMObjectGainOffsetTable(sessionInfo, string.Format("Instrument.Detectors.{0}", detector.DetType));
            gain = offset = 0d;
            if (!gainOffsetTable.IsAvailable)
            {
                gainOffsetTable = new OMObjectGainOffsetTable(sessionInfo, "Instrument.Detectors.Detectors." + detector.Name);
                if (!gainOffsetTable.IsAvailable)
                    return false;
            }

            try
            {
                gainOffsetTable.ForwardLookup(
                    contrast.GetValue(PercentType.Fractional),
                    brightness.GetValue(PercentType.Fractional),
                    out gain,
                    out offset);

                return true;
            }
            catch { return false; }
        }

        /// <summary>
        /// Inverse of TryGetGainOffset: the reverse lookup's results are wrapped as fractional
        /// Percent values. On a missing table or any exception both remain zero percent and the
        /// method returns false.
        /// </summary>
        public bool TryGetContrastBrightness(Detector detector, double gain, double offset, out Percent contrast, out Percent brightness)
        {
            OMObjectGainOffsetTable gainOffsetTable = new OMObjectGainOffsetTable(sessionInfo, string.Format("Instrument.Detectors.{0}", detector.DetType));
            contrast = new Percent(0d, PercentType.Fractional);
            brightness = new Percent(0d, PercentType.Fractional);
            if (!gainOffsetTable.IsAvailable)
            {
                gainOffsetTable = new OMObjectGainOffsetTable(sessionInfo, "Instrument.Detectors.Detectors." + detector.Name);
                if (!gainOffsetTable.IsAvailable)
                    return false;
            }

            try
            {
                double contrastDByte;
                double brightnessDByte;

                gainOffsetTable.ReverseLookup(gain, offset, out contrastDByte, out brightnessDByte);

                contrast = new Percent(contrastDByte, PercentType.Fractional);
                brightness = new Percent(brightnessDByte, PercentType.Fractional);

                return true;
            }
            catch { return false; }
        }

        /// <summary>
        /// Looks up recovery contrast and brightness for a spot and voltage. The voltage is passed
        /// in base units with no SI prefix, so 5 kV reaches the table as 5000. Failures return
        /// false with both outputs at zero percent.
        /// </summary>
        public bool TryGetPathologicalRecoveryTable(Detector detector, double spot, Voltage voltage, out Percent contrast, out Percent brightness)
        {
            OMObjectGainOffsetTable gainOffsetTable = new OMObjectGainOffsetTable(sessionInfo, string.Format("Instrument.Detectors.{0}", detector.DetType));
            contrast = new Percent(0d, PercentType.Fractional);
            brightness = new Percent(0d, PercentType.Fractional);

            if (!gainOffsetTable.IsAvailable)
            {
                gainOffsetTable = new OMObjectGainOffsetTable(sessionInfo, "Instrument.Detectors.Detectors." + detector.Name);
                if (!gainOffsetTable.IsAvailable)
                    return false;
            }

            try
            {
                double contrastDByte;
                double brightnessDByte;

                gainOffsetTable.PathologicalRecoveryTableLookup(spot, voltage.GetValue(SIPrefix.none), out contrastDByte, out brightnessDByte);
                contrast = new Percent(contrastDByte, PercentType.Fractional);
                brightness = new Percent(brightnessDByte, PercentType.Fractional);

                return true;
            }
            catch { return false; }
        }

        /// <summary>
        /// Unlike the Try methods, this uses only the DetType path with no name fallback and throws
        /// when the table is unavailable; a failing lookup is rethrown wrapped, with the original
        /// as inner exception.
        /// </summary>
        public Limits<double> GetGainLogicalLimits(Detector detector)
        {
            
            string detectorType = string.Format("Instrument.Detectors.{0}", detector.DetType);
            
            OMObjectGainOffsetTable gainOffsetTable = new OMObjectGainOffsetTable(sessionInfo, detectorType);
            if (!gainOffsetTable.IsAvailable)
                throw new Exception("The detectorPresetName: " + detectorType + " is not found for the detector " + detector.Name);

            try
            {
                return gainOffsetTable.GetGainLogicalLimits();
            }
            catch (Exception ex)
            {
                throw new Exception("Gain Logical limits is not accessible. Detector " +detectorType + " ", ex);
            }
        }

        /// <summary>
        /// Offset counterpart of GetGainLogicalLimits, with the same single lookup path and the
        /// same wrapping of failures.
        /// </summary>
        public Limits<double> GetOffsetLogicalLimits(Detector detector)
        {
            string detectorType = string.Format("Instrument.Detectors.{0}", detector.DetType);

            OMObjectGainOffsetTable gainOffsetTable = new OMObjectGainOffsetTable(sessionInfo, detectorType);
            if (!gainOffsetTable.IsAvailable)
                throw new Exception("The detectorPresetName: " + detectorType + " is not found for the detector " + detector.Name);

            try
            {
                return gainOffsetTable.GetOffsetLogicalLimits();
            }
            catch (Exception ex)
            {
                throw new Exception("Offset Logical limits is not accessible. Detector " + detectorType + " ", ex);
            }
        }

        #region IDetectorManager Members

        /// <summary>
        /// Validates the beam and detector before resolving the beam's default quad, then
        /// delegates; the overload repeats both checks with the quad.
        /// </summary>
        public void AttachDetector(BeamType beam, DetectorType detectorType)
        {
            ThrowIfBeamTypeIsNotValid(beam);
            ThrowIfDetectorNotSupported(beam, detectorType);
            AttachDetector(beam, detectorType, GetDefaultQuadIndex(beam));
        }

        /// <summary>
        /// Switches the quad's data source to this beam before anything else, so passing
        /// DetectorType.None only changes the active beam and attaches nothing.
        /// </summary>
        public void AttachDetector(BeamType beam, DetectorType detectorType, int quadIndex)
        {
            ThrowIfNotValid(beam, quadIndex);
            ThrowIfDetectorNotSupported(beam, detectorType);
            SetDataSourceActiveBeam(beam, quadIndex);

            if (detectorType == DetectorType.None)
                return;

            //get the beam on which we call AttachDetector
            IBeam vbeam = GetBeam(beam, quadIndex);

            // get the detector type and mode data from the detector operator in the view server
            IDetectorType platformDetectorType = null;
            xTInstrument.IDetector platformDetector = null;
            // No mode is requested here; when the helper maps it to dtm_Undefined, GetDetectorData
            // keeps the detector type's currently active mode.
            GetDetectorData(vbeam, detectorType, DetectorMode.None, out platformDetectorType, out platformDetector);

            // Set the active platform type
            SetBeamActiveDetectorType(vbeam, platformDetectorType);

            //Attaching DetectorType
            ViewServerLib.IDetectorList attachList = vbeam.ActiveDetectorList;
            // The same platform detector is attached under three state keys: the list's current
            // state alone, with ", SPI" appended and with ", !SPI" appended.
            string attachState = attachList.State;
            vbeam.Image.AttachDetector(attachState, platformDetector);
            vbeam.Image.AttachDetector(attachState + ", SPI", platformDetector);
            vbeam.Image.AttachDetector(attachState + ", !SPI", platformDetector);
        }

        /// <summary>
        /// Attach detector configuration to a beam
        /// </summary>
        /// <param name="beam">beam type to attach the detector configuration</param>
        /// <param name="mixSettings">mix settings - contain detectors, their ratios and inversions</param>
        public void AttachDetectorConfiguration(BeamType beam, MixSettings mixSettings)
        {
            // The microscope interface is queried on every call; without mixing support the call
            // fails before any beam or detector is touched.
            if (!Microscope.GetMicroscopeInterface().Imaging.IsPiaMixingAvailable)
            {
                throw new Exception("Pia mixing is not available on this tool. Remove imaging settings that set mixing parameters.");
            }
        }

        /// <summary>
        /// Resolves the platform detector for the requested type in its current mode and pairs it
        /// with the requested ratio and inversion.
        /// </summary>
        private DetectorConfigurationItem GetDetectorConfigurationItem(IBeam vbeam, MixDetectorSettings detectorSettings)
        {
            ViewServerLib.IDetectorType platformDetectorType;
            xTInstrument.IDetector platformDetector;
            GetDetectorData(vbeam, detectorSettings.Detector.DetType, DetectorMode.None, out platformDetectorType, out platformDetector);
            return new DetectorConfigurationItem(platformDetector, detectorSettings.Ratio, detectorSettings.Inversion);
        }

        /// <summary>
        /// Validates the beam and detector, then targets the beam's default quad.
        /// </summary>
        public void SetDetector(BeamType beam, Detector detector)
        {
            ThrowIfBeamTypeIsNotValid(beam);
            ThrowIfDetectorNotSupported(beam, detector.DetType);
            SetDetector(beam, detector, GetDefaultQuadIndex(beam));
        }

        /// <summary>
        /// Steps run in order: resolve the platform detector (which may switch its mode), fall back
        /// to a selectable mode if needed, activate the type, attach, write generic gain/offset,
        /// then apply type-specific settings. Unlike AttachDetector, the data source's active beam
        /// is not changed.
        /// </summary>
        public void SetDetector(BeamType beam, Detector detector, int quadIndex)
        {
            ThrowIfNotValid(beam, quadIndex);
            ThrowIfDetectorNotSupported(beam, detector.DetType);

            IBeam vbeam = GetBeam(beam, quadIndex);

            ViewServerLib.IDetectorType platformDetectorType = null;
            xTInstrument.IDetector platformDetector = null;
            GetDetectorData(vbeam, detector.DetType, detector.Detectormode, out platformDetectorType, out platformDetector);

            // When the requested mode's detector cannot be selected, the first mode whose active
            // detector is selectable becomes active and its detector is used;
            // GetSelectablePlatformDetectorMode throws if no mode qualifies.
            if (!platformDetector.IsSelectable)
            {
                // cover special case where detector on platform is not selectable (e.g. Direct) 
                // but we're to attach it to the beam - update detector mode to be selectable
                IDetectorMode selectableDetectorMode = GetSelectablePlatformDetectorMode(platformDetectorType);
                SetActivePlatformDetectorMode(platformDetectorType, selectableDetectorMode);
                platformDetector = selectableDetectorMode.ActiveDetector;
            }

            // Set the active platform type
            SetBeamActiveDetectorType(vbeam, platformDetectorType);

            ViewServerLib.DetectorList attachList = vbeam.ActiveDetectorList;
            String attachState = attachList.State;
            vbeam.Image.AttachDetector(attachState, platformDetector);
            vbeam.Image.AttachDetector(attachState + ", SPI", platformDetector);
            vbeam.Image.AttachDetector(attachState + ", !SPI", platformDetector);

            // Gain and offset are converted from the 0 to 100 application range into the
            // detector's logical limits before writing.
            SetGenericDetectorProperties(platformDetector, detector);

            if (detectorTypeList.ContainsKey(detector.DetType))
            {
                // With setOnPlatform true the handler pushes the type-specific values, such as
                // voltages or segments, to the platform detector.
                detectorTypeList[detector.DetType].PropertyHandler(platformDetector, detector, true);
            }
        }

        /// <summary>
        /// Same steps as SetDetector without the selectable-mode fallback and without the
        /// type-specific handler. A resolved detector that is not selectable makes
        /// SetGenericDetectorProperties throw NotSupportedException after attaching.
        /// </summary>
        public void SetDetectorWithoutSpecificProperties(BeamType beam, Detector detector, int quadIndex)
        {
            ThrowIfNotValid(beam, quadIndex);
            ThrowIfDetectorNotSupported(beam, detector.DetType);

            IBeam vbeam = GetBeam(beam, quadIndex);

            ViewServerLib.IDetectorType platformDetectorType = null;
            xTInstrument.IDetector platformDetector = null;
            GetDetectorData(vbeam, detector.DetType, detector.Detectormode, out platformDetectorType, out platformDetector);

            // Set the active platform type
            SetBeamActiveDetectorType(vbeam, platformDetectorType);

            ViewServerLib.DetectorList attachList = vbeam.ActiveDetectorList;
            String attachState = attachList.State;
            vbeam.Image.AttachDetector(attachState, platformDetector);
            vbeam.Image.AttachDetector(attachState + ", SPI", platformDetector);
            vbeam.Image.AttachDetector(attachState + ", !SPI", platformDetector);

            SetGenericDetectorProperties(platformDetector, detector);
        }

        public Detector GetDetector(BeamType beam, DetectorType detectorType)
        {
            int quadIndex = GetDefaultQuadIndex(beam);
            // Delegates to the quad-specific overload, which performs the validation.
            return GetDetector(beam, detectorType, quadIndex);
        }

        /// <summary>
        /// Reads only: it takes the detector type's currently active mode and detector without
        /// switching anything, builds a prototype with generic gain/offset, then lets the type
        /// handler fill specific values.
        /// </summary>
        public Detector GetDetector(BeamType beam, DetectorType detectorType, int quadIndex)
        {
            ThrowIfNotValid(beam, quadIndex);
            ThrowIfDetectorNotSupported(beam, detectorType);

            ViewServerLib.DetectorList attachList = GetBeam(beam, quadIndex).ActiveDetectorList;

            // get the active platform detector type
            xTInstrument.enDetectorType platformDetectorTypeEnum = DetectorTypeHelper.GetPlatformDetectorType(detectorType);
            // Returns null when the active detector list lacks this type; the detector list itself
            // being null throws SALException.
            IDetectorType platformDetectorType = GetPlatformDetectorType(attachList, platformDetectorTypeEnum);

            //get the Platform detector Mode
            xTInstrument.IDetector platformDetector = platformDetectorType.ActiveDetectorMode.ActiveDetector;

            Detector detector = GetGenericDetectorProperties(platformDetector, detectorType, DetectorModeHelper.GetSALDetectorMode(platformDetectorType.ActiveDetectorMode.DetectorMode));
            if (detectorTypeList.ContainsKey(detector.DetType))
            {
                // With setOnPlatform false the handler copies platform values into the SAL
                // detector and returns that same instance.
                return detectorTypeList[detector.DetType].PropertyHandler(platformDetector, detector, false);
            }

            return detector;
        }

        /// <summary>
        /// Scans modes in list order and returns the first whose active detector is selectable,
        /// throwing SALException when none is.
        /// </summary>
        private IDetectorMode GetSelectablePlatformDetectorMode(IDetectorType platformDetectorType)
        {
            IDetectorMode selectablePlatformDetectorMode
                = platformDetectorType.DetectorModes.Cast<IDetectorMode>().FirstOrDefault(x => x.ActiveDetector.IsSelectable);
            if (selectablePlatformDetectorMode != null)
                return selectablePlatformDetectorMode;

            throw new Exception(string.Format("Detector of platform type '{0}' is not selectable.", platformDetectorType.DetectorType));
        }

        /// <summary>
        /// Reports whatever type and mode are currently active on the beam's detector list, or null
        /// when the beam has no active list. GetDetectorData is handed the already active mode, so
        /// it finds that mode and does not switch it.
        /// </summary>
        public Detector GetAttachedDetector(BeamType beam, int quadIndex)
        {
            ThrowIfNotValid(beam, quadIndex);

            IBeam vbeam = GetBeam(beam, quadIndex);

            ViewServerLib.DetectorList attachList = vbeam.ActiveDetectorList;
            if (attachList == null)
                return null;

            // get the active platform detector type
            xTInstrument.enDetectorType platformDetectorTypeEnum = attachList.ActiveDetectorType.DetectorType;
            xTInstrument.enDetectorMode platformDetectorModeEnum = attachList.ActiveDetectorType.ActiveDetectorMode.DetectorMode;
            ViewServerLib.IDetectorType platformDetectorType;
            xTInstrument.IDetector platformDetector;
            GetDetectorData(vbeam, platformDetectorTypeEnum, platformDetectorModeEnum, out platformDetectorType, out platformDetector);

            //get the Platform detector Mode
            Rendario.Applications.SAL.DetectorType platformDetType = DetectorTypeHelper.GetSALDetectorType(platformDetectorTypeEnum);
            Rendario.Applications.SAL.DetectorMode platformDetMode = DetectorModeHelper.GetSALDetectorMode(platformDetectorModeEnum);
            // Throws NotSupportedException when the active platform detector is missing or not
            // selectable.
            Detector detector = GetGenericDetectorProperties(platformDetector, platformDetType, platformDetMode);
            if (detectorTypeList.ContainsKey(detector.DetType))
            {
                return detectorTypeList[detector.DetType].PropertyHandler(platformDetector, detector, false);
            }

            return detector;
        }

        /// <summary>
        /// Validates the beam before resolving its default quad, then delegates.
        /// </summary>
        public Detector GetAttachedDetector(BeamType beam)
        {
            ThrowIfBeamTypeIsNotValid(beam);
            return GetAttachedDetector(beam, GetDefaultQuadIndex(beam));
        }

        /// <summary>
        /// Returns the raw platform detector for the default quad without the selectability check
        /// or SAL conversion; the result can be null if the active mode holds no detector of the
        /// active type.
        /// </summary>
        public xTInstrument.IDetector GetAttachedPlatformDetector(BeamType beam)
        {
            ThrowIfBeamTypeIsNotValid(beam);
            int quadIndex = this.GetDefaultQuadIndex(beam);
            
            IBeam vbeam = this.GetBeam(beam, quadIndex);

            DetectorList attachList = vbeam.ActiveDetectorList;
            if (attachList == null)
                return null;

            // get the active platform detector type
            xTInstrument.enDetectorType platformDetectorTypeEnum = attachList.ActiveDetectorType.DetectorType;
            xTInstrument.enDetectorMode platformDetectorModeEnum = attachList.ActiveDetectorType.ActiveDetectorMode.DetectorMode;
            ViewServerLib.IDetectorType platformDetectorType;
            xTInstrument.IDetector platformDetector;
            GetDetectorData(vbeam, platformDetectorTypeEnum, platformDetectorModeEnum, out platformDetectorType, out platformDetector);

            return platformDetector;
        }


        public IList<Detector> AvailableDetectors(BeamType beam)
        {
            // Fills settings, so each returned detector carries current gain, offset and
            // type-specific values read from the platform.
            return AvailableDetectors(beam, true);
        }  

        /// <summary>
        /// The handler mutates the detector passed to it, so its return value can be ignored here.
        /// </summary>
        private Detector CreateDetectorWithData(IBeam beam, IDetectorType platformDetectorType, DetectorType salDetectorType)
        {
            Detector detector = null;

            //get the Platform detector Mode
            xTInstrument.IDetector platformDetector = platformDetectorType.ActiveDetectorMode.ActiveDetector;

            detector = GetGenericDetectorProperties(platformDetector, salDetectorType, DetectorModeHelper.GetSALDetectorMode(platformDetectorType.ActiveDetectorMode.DetectorMode));
            if (detectorTypeList.ContainsKey(salDetectorType))
            {
                detectorTypeList[salDetectorType].PropertyHandler(platformDetector, detector, false);
            }
            return detector;
        }

        /// <summary>
        /// Returns a list of detectors of the specified type of detectors. 
        /// Detectors that are not currently selectable on the platform are ignored.
        /// </summary>
        /// <param name="beamType">The beam type.</param>
        /// <param name="fillSettings">Determines if to fill the settings on the resulting detectors</param>
        /// <returns></returns>
        public IList<Detector> AvailableDetectors(BeamType beamType, bool fillSettings)
        {
            // Returns one detector per platform detector type on the beam's active list that SAL
            // supports and that has at least one selectable mode. With fillSettings false only
            // empty prototypes are built, which is how ThrowIfDetectorNotSupported uses it.
            ThrowIfBeamTypeIsNotValid(beamType);

            int quadIndex = GetDefaultQuadIndex(beamType);
 
            IBeam beam = GetBeam(beamType, quadIndex);
            // GetBeam normally throws for unknown beams; this guards against a handler returning a
            // null beam.
            if (beam == null)
                throw new InvalidOperationException(string.Format("Could not resolve beam for type [{0}] in quad [{1}]", beamType, quadIndex));

            //resolving all supported and selectable detectors on the beam
            var availableDetectors =
                from platformDetectorType in beam.ActiveDetectorList.DetectorTypes.Cast<IDetectorType>()
                where IsDetectorSupported(platformDetectorType.DetectorType)
                where IsAnyDetectorModeSelectable(platformDetectorType.DetectorModes)
                let salDetectorType = DetectorTypeHelper.GetSALDetectorType(platformDetectorType.DetectorType)
                select new { platformDetectorType, salDetectorType }
                into a
                let detector = fillSettings ? CreateDetectorWithData(beam, a.platformDetectorType, a.salDetectorType) : CreateDetectorPrototype(a.salDetectorType)
                select new { prototype = detector };     

       
            // The result is a read-only list, so callers cannot change it.
            return new ReadOnlyCollection<Detector>(availableDetectors.Select(a => a.prototype).ToList());
        }

        /// <summary>
        /// True when at least one mode's active detector is selectable; an empty mode collection
        /// yields false.
        /// </summary>
        private bool IsAnyDetectorModeSelectable(IDetectorModes detectorModes)
        {
            return detectorModes.Cast<IDetectorMode>().Any(x => x.ActiveDetector.IsSelectable);
        }

        /// <summary>
        /// Unlike AvailableDetectors, this walks every detector list of the beam, not only the
        /// active one, and does not test selectability. Duplicates across lists collapse through
        /// the HashSet, whose enumeration order is not guaranteed.
        /// </summary>
        public IList<DetectorType> AvailableDetectorTypes(BeamType beam)
        {
            ThrowIfBeamTypeIsNotValid(beam);

            IDetectorLists Modelists = GetModeLists(beam);

            HashSet<DetectorType> availableDetectorTypes = new HashSet<DetectorType>();

            foreach (ViewServerLib.DetectorList list in Modelists)
            {
                foreach (IDetectorType platformDetectorType in list.DetectorTypes)
                {
                    if (IsDetectorSupported(platformDetectorType.DetectorType))
                    {
                        DetectorType salDetectorType = DetectorTypeHelper.GetSALDetectorType(platformDetectorType.DetectorType);
                        if (!availableDetectorTypes.Contains(salDetectorType))
                        {
                            availableDetectorTypes.Add(salDetectorType);
                        }
                    }
                }
            }

            return new ReadOnlyCollection<DetectorType>(availableDetectorTypes.ToList());
        }

        public IList<DetectorMode> AvailableDetectorModes(BeamType beam, DetectorType detectorType)
        {
            ThrowIfBeamTypeIsNotValid(beam);

            return AvailableDetectorModes(beam, detectorType, GetDefaultQuadIndex(beam));
        }

        /// <summary>
        /// Lists every mode of the type on the active detector list, selectable or not, in platform
        /// order; a type absent from the list raises SALException.
        /// </summary>
        public IList<DetectorMode> AvailableDetectorModes(BeamType beam, DetectorType detectorType, int quadIndex)
        {
            ThrowIfNotValid(beam, quadIndex);

            List<DetectorMode> availableDetectorModes = new List<DetectorMode>();

            IBeam vbeam = GetBeam(beam, quadIndex);

            // get the active platform detector type
            xTInstrument.enDetectorType platformDetectorTypeEnum = DetectorTypeHelper.GetPlatformDetectorType(detectorType);
            ViewServerLib.IDetectorType platformDetectorType = GetPlatformDetectorType(vbeam.ActiveDetectorList, platformDetectorTypeEnum);

            if (platformDetectorType != null)
            {
                foreach (IDetectorMode mode in platformDetectorType.DetectorModes)
                {
                    availableDetectorModes.Add(DetectorModeHelper.GetSALDetectorMode(mode.DetectorMode));
                }
            }
            else
            {
                throw new Infrastructure.SALException("Failed to find Detector Modes.");
            }

            return new ReadOnlyCollection<DetectorMode>(availableDetectorModes);
        }

        /// <summary>
        /// For the electron beam the current lens mode becomes part of the criteria; other beams
        /// are searched without a lens mode.
        /// </summary>
        public Detector GetDetectorPresets(BeamType beamType, DetectorType detectorType, DetectorMode detectorMode, RenderingMode renderingMode)
        {
            ThrowIfBeamTypeIsNotValid(beamType);
            SearchCriteria criteria = GetPresetSearchCriteria(detectorType, detectorMode, beamType, renderingMode);
            return GetDetectorPresets(criteria);
        }

        /// <summary>
        /// The caller's lens mode is used for any beam type instead of reading the live one.
        /// </summary>
        public Detector GetDetectorPresets(BeamType beamType, DetectorType detectorType, DetectorMode detectorMode, RenderingMode renderingMode, ElectronBeamLensMode lensMode)
        {
            ThrowIfBeamTypeIsNotValid(beamType);
            SearchCriteria criteria = new SearchCriteria(beamType, detectorType, detectorMode, renderingMode, lensMode);
            return GetDetectorPresets(criteria);
        }

        /// <summary>
        /// Presets are matched by the detector's own type and mode; only gain and offset are
        /// written to the preset.
        /// </summary>
        public void SetDetectorPresets(Detector detector, BeamType beamType, RenderingMode renderingMode)
        {
            ThrowIfBeamTypeIsNotValid(beamType);
            SearchCriteria criteria = GetPresetSearchCriteria(detector.DetType, detector.Detectormode, beamType, renderingMode);
            SetDetectorPreset(detector, criteria);
        }

        /// <summary>
        /// Same as the overload above, but with the caller's lens mode for every beam type.
        /// </summary>
        public void SetDetectorPresets(Detector detector, BeamType beamType, RenderingMode renderingMode, ElectronBeamLensMode lensMode)
        {
            ThrowIfBeamTypeIsNotValid(beamType);
            SearchCriteria criteria = new SearchCriteria(beamType, detector.DetType, detector.Detectormode, renderingMode, lensMode);
            SetDetectorPreset(detector, criteria);
        }

        /// <summary>
        /// Checks membership in the beams' AvailableBeams; InitializeBeamMap uses it to decide
        /// which beams get accessors.
        /// </summary>
        public bool IsConfigured(BeamType beamType)
        {
            return beams.AvailableBeams.Contains(beamType);
        }

        #endregion

        #region IDetectorHandler Members

        /// <summary>
        /// Returns the data source at the beam's default quad, for example quad 1 for Electron;
        /// ThrowIfBeamTypeIsNotValid only lets Electron, Ion and ExtEnv through.
        /// </summary>
        public IDualBeamDataSource GetDualBeamDataSource(BeamType beam)
        {
            ThrowIfBeamTypeIsNotValid(beam);

            return dataSourceMap[GetDefaultQuadIndex(beam)];
        }

        #endregion

        #region Specific Detector Property Handlers

        /// <summary>
        /// Writing applies bias, electronic gain and grid voltage only in Imaging mode, and only
        /// items that are controllable and have a value. Other modes leave the platform unchanged.
        /// Reading copies all three current values regardless of mode.
        /// </summary>
        protected virtual Detector CdemDetectorProperties(xTInstrument.IDetector det, Detector detector, bool setOnPlatform)
        {
            ICDEM platformDetector = (ICDEM)det;
            DetectorCDEM salDetector = (DetectorCDEM)detector;

            global::Common.ControlItemFloat biasVoltage;
            global::Common.ControlItemFloat electronicGain;
            global::Common.ControlItemFloat gridVoltage;
            if (setOnPlatform)
            {
                // For writing, the platform detector must be selectable and the SAL detector must
                // be a DetectorCDEM, otherwise NotSupportedException is thrown.
                if (platformDetector != null && platformDetector.IsSelectable && salDetector != null)
                {
                    if (detector.Detectormode == DetectorMode.Imaging)
                    {
                        platformDetector.BiasVoltage(out biasVoltage);

                        if (biasVoltage.IsControllable)
                        {
                            if (salDetector.Bais.HasValue)
                            {
                                biasVoltage.SetTargetValue(salDetector.Bais.Value, global::Common.enCallType.UserDriven);
                            }
                        }

                        platformDetector.ElectronicGain(out electronicGain);

                        if (electronicGain.IsControllable)
                        {
                            if (salDetector.ElectronicGain.HasValue)
                            {
                                electronicGain.SetTargetValue(salDetector.ElectronicGain.Value, global::Common.enCallType.UserDriven);
                            }
                        }

                        platformDetector.GridVoltage(out gridVoltage);

                        if (gridVoltage.IsControllable)
                        {
                            if (salDetector.Grid.HasValue)
                            {
                                gridVoltage.SetTargetValue(salDetector.Grid.Value, global::Common.enCallType.UserDriven);
                            }
                        }
                    }
                }
                else
                {
                    // Reached when the cast yielded null or the detector is not selectable.
                    ThrowDetectorNotSupportedException(detector);
                }
            }
            else
            {
                platformDetector.BiasVoltage(out biasVoltage);
                salDetector.Bais = biasVoltage.Value;

                platformDetector.ElectronicGain(out electronicGain);
                salDetector.ElectronicGain = electronicGain.Value;

                platformDetector.GridVoltage(out gridVoltage);
                salDetector.Grid = gridVoltage.Value;
            }

            return detector;
        }

        /// <summary>
        /// Same pattern as CdemDetectorProperties with grid voltage only: it is written in Imaging
        /// mode when controllable and present, and always read back.
        /// </summary>
        protected virtual Detector EtdDetectorProperties(xTInstrument.IDetector det, Detector detector, bool setOnPlatform)
        {
            ISED platformDetector = (ISED)det;
            DetectorETD salDetector = (DetectorETD)detector;

            global::Common.ControlItemFloat gridVoltage;
            if (setOnPlatform)
            {
                if (platformDetector != null && platformDetector.IsSelectable && salDetector != null)
                {
                    if (detector.Detectormode == DetectorMode.Imaging)
                    {
                        platformDetector.GridVoltage(out gridVoltage);

                        if (gridVoltage.IsControllable)
                        {
                            if (salDetector.GridVoltage.HasValue)
                            {
                                gridVoltage.SetTargetValue(salDetector.GridVoltage.Value, global::Common.enCallType.UserDriven);
                            }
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
                platformDetector.GridVoltage(out gridVoltage);
                salDetector.GridVoltage = gridVoltage.Value;
            }

            return detector;
        }

        /// <summary>
        /// Cleared the first time reading the mirror voltage fails with
        /// ObjectDoesNotExistErrorCode; afterwards every read skips the mirror for the lifetime of
        /// this manager.
        /// </summary>
        private bool mirrorVoltageIsAvailableOnTLD = true;
        /// <summary>
        /// In Imaging mode, writing sets mirror and suction tube voltages when present and
        /// controllable, plus the filter parameters when available. Reading copies them back. The
        /// secondary electron filtering block then runs after either branch.
        /// </summary>
        protected virtual Detector TldDetectorProperties(xTInstrument.IDetector det, Detector detector, bool setOnPlatform)
        {
            ITLD platformDetector = (ITLD)det;
            DetectorTLD salDetector = (DetectorTLD)detector;

            global::Common.ControlItemFloat mirrorVoltage;
            global::Common.ControlItemFloat suctionTubeVoltage;

            if (setOnPlatform)
            {
                if (platformDetector != null && platformDetector.IsSelectable && salDetector != null)
                {
                    if (detector.Detectormode == DetectorMode.Imaging)
                    {
                        // The mirror control item is queried only when a mirror value is given, so
                        // a missing mirror property does not fail a write without one.
                        if (salDetector.Mirror.HasValue)
                        {
                            platformDetector.MirrorVoltage(out mirrorVoltage);

                            if (mirrorVoltage.IsControllable)
                            {
                                mirrorVoltage.SetTargetValue(salDetector.Mirror.Value, global::Common.enCallType.UserDriven);
                            }
                        }    

                        platformDetector.SuctionTubeVoltage(out suctionTubeVoltage);

                        if (suctionTubeVoltage.IsControllable)
                        {
                            if (salDetector.SuctionTubeVoltage.HasValue)
                            {
                                suctionTubeVoltage.SetTargetValue(salDetector.SuctionTubeVoltage.Value, global::Common.enCallType.UserDriven);
                            }
                        }

                        //Handle special problem in "TLD" -> "Filter"  
                        if (salDetector.EnableCustomFilter.HasValue && pbEnableCustomFilter.IsAvailable)
                        {
                            // Filter parameters are written directly, without a controllable
                            // check, whenever a value is given and the parameter is available.
                            pbEnableCustomFilter.ActualValue = salDetector.EnableCustomFilter.Value;
                        }
                        if (salDetector.FilterDwellTime.HasValue && pfFilterDwellTime.IsAvailable)
                        {
                            pfFilterDwellTime.ActualValue = (double)salDetector.FilterDwellTime.Value;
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
                if (mirrorVoltageIsAvailableOnTLD)
                {
                    try
                    {
                        platformDetector.MirrorVoltage(out mirrorVoltage);
                        salDetector.Mirror = mirrorVoltage.Value;
                    }
                    catch (COMException ex)
                    {
                        // Only the not-exists code disables mirror reads; any other COM failure is
                        // rethrown unchanged.
                        if (ex.ErrorCode == ObjectDoesNotExistErrorCode)
                        {
                            this.mirrorVoltageIsAvailableOnTLD = false;
                        }
                        else
                        {
                            throw;
                        }
                    }
                }

                // The suction tube voltage is read unconditionally, so a failure here propagates.
                platformDetector.SuctionTubeVoltage(out suctionTubeVoltage);
                salDetector.SuctionTubeVoltage = suctionTubeVoltage.Value;

                //Handle special problem in "TLD" -> "Filter"  
                if (pbEnableCustomFilter.IsAvailable)
                {
                    salDetector.EnableCustomFilter = pbEnableCustomFilter.ActualValue;
                }
                if (pfFilterDwellTime.IsAvailable)
                {
                    salDetector.FilterDwellTime = pfFilterDwellTime.ActualValue;
                }
            }

            // Handle secondary electron filtering
            if (salDetector.EnableSEFiltering.HasValue)
            {
                // Runs after both the write and read branches, acting whenever the SAL detector
                // carries an EnableSEFiltering value.
                if (pbSEFilteringIsActive.IsAvailable)
                {
                    // Activate or Deactivate executes only when the platform's IsActive differs
                    // from the requested state.
                    if (salDetector.EnableSEFiltering.Value)
                    {
                        if (!pbSEFilteringIsActive.ActualValue)
                        {
                            aSEFilteringActivate.Execute();
                        }
                    }
                    else
                    {
                        if (pbSEFilteringIsActive.ActualValue)
                        {
                            aSEFilteringDeactivate.Execute();
                        }
                    }
                }
                // Energy limits are sent whenever present and available, independent of whether
                // filtering is being enabled or disabled.
                if (cfSEFilteringMaximalEnergy.IsAvailable)
                {
                    if (salDetector.MaximalEnergy.HasValue)
                    {
                        cfSEFilteringMaximalEnergy.SetTargetValue(salDetector.MaximalEnergy.Value, CallType.UserDriven);
                    }
                }
                if (cfSEFilteringMinimalEnergy.IsAvailable)
                {
                    if (salDetector.MinimalEnergy.HasValue)
                    {
                        cfSEFilteringMinimalEnergy.SetTargetValue(salDetector.MinimalEnergy.Value, CallType.UserDriven);
                    }
                }
            }

            return detector;
        }

        /// <summary>
        /// Segments travel as a comma-separated string where position i maps to 1-based platform
        /// segment i+1. For example "True,,False" on three segments enables segment 1, leaves
        /// segment 2 unchanged and disables segment 3. Type and selectability are validated before
        /// either direction.
        /// </summary>
        protected virtual Detector STEM3DetectorProperties(xTInstrument.IDetector platformDetector, Detector detector, bool setOnPlatform)
        {
            ISTEM3 platformSTEM3 = platformDetector as ISTEM3;
            DetectorSTEM3 detectorSTEM3 = detector as DetectorSTEM3;
            if (platformSTEM3 == null || !platformSTEM3.IsSelectable || detectorSTEM3 == null)
            {
                ThrowDetectorNotSupportedException(detector);
            }

            if (setOnPlatform)
            {
                // The loop runs over the platform's segment count, so the string must have at
                // least that many entries.
                String[] values = detectorSTEM3.Segments.Split(',');
                for (int i = 0; i < platformSTEM3.Segments.Count; i++)
                {
                    // preserve legacy behavior by ignoring empty values
                    if (string.IsNullOrEmpty(values[i]))
                        continue;

                    // System.Convert.ToBoolean accepts "True" or "False" in any letter case; any
                    // other text throws FormatException.
                    platformSTEM3.Segments[i + 1].Enabled = System.Convert.ToBoolean(values[i]);
                }
            }
            else
            {
                StringBuilder stemSegments = new StringBuilder();
                // Reading builds the same format using Boolean.TrueString and FalseString, for
                // example "True,False,True" for three segments.
                for (int i = 1; i <= platformSTEM3.Segments.Count; i++)
                {
                    if (stemSegments.Length > 0)
                    {
                        stemSegments.Append(',');
                    }
                    stemSegments.Append(platformSTEM3.Segments[i].Enabled ? Boolean.TrueString : Boolean.FalseString);
                }
                detectorSTEM3.Segments = stemSegments.ToString();
            }

            return detector;
        }

        /// <summary>
        /// This detector type has following organisation of segments.
        /// Segment number(1-index based) to Geometry mapping is as follows
        ///     1 - Lower annular segment
        ///     2 - Inner annular segment
        ///     3 - Outer top annular segment
        ///     4 - Outer bottom annular segment
        ///     5 - Outer side annular segment
        ///     6 - Angular Segment Lower Left
        ///     7 - Angular Segment Lower Right
        ///     8 - Angular Segment Outer Left
        ///     9 - Angular Segment Outer Right
        ///     10- Angular Segment Upper Left
        ///     11- Angular Segment Upper Right
        /// There are two types of Acquisition types.
        ///     1. Annular - All Segments 6-11 are enabled or disabled together. Based on the mode selected, the individual segments are selected for image acquisition.
        ///     2. Angular (DetectorMode.Angular) - All Segments 1-5 are disabled. Segments 6-11 can be individually configured.
        /// In sum for both the modes Segments 6-11 have to be configured. The API represents Segment 6-11 as an array of size 6 where index 0 corresponds to Segment 6 and index 5 corresponds to Segment 11.
        /// Annular segments 1-5 can be stored in the same manner into an array of size 5 with index 0 corresponding to Segment 1 and index 4 corresponds to Segment 5.
        /// Segment 6-11 Can be stored as a List of SegmentObject.
        /// Segment 1-5 When Angular mode is selected are disabled.
        /// Segment 6-11 When Annular mode is selected are enabled or disabled together.
        /// </summary>
        /// <param name="platformdetector"></param>
        /// <param name="detector"></param>
        /// <param name="setOnPlatform"></param>
        /// <returns></returns>
        protected virtual Detector Stem3FamilyDetectorProperties(xTInstrument.IDetector platformdetector, Detector detector, bool setOnPlatform)
        {
            // This gets executed when AttachDetector, SetDetector or GetDetector; platformdetector is reference to the detector present in platform.

            ISTEM3 platformSTEM3 = platformdetector as ISTEM3;
            // Handles the eleven-segment STEM family. Segments 1 to 5 are annular and 6 to 11
            // angular. When writing, the mode decides whether the annular list (entries 0 to 4,
            // plus entry 5 driving all of 6 to 11) or the angular list (entries 0 to 5 for
            // segments 6 to 11, with 1 to 5 disabled) is applied. Reading fills both lists and
            // adds a synthetic sixth annular entry.
            DetectorSTEMFamilyBase detectorSTEM = detector as DetectorSTEMFamilyBase;
            if (platformSTEM3 == null || !platformSTEM3.IsSelectable || detectorSTEM == null)
            {
                ThrowDetectorNotSupportedException(detector);
            }
            // Every index computation below assumes exactly 11 platform segments; any other count
            // raises SALException before anything is changed.
            if (platformSTEM3.Segments.Count != 11)
            {
                throw new SALException(string.Format("The Stem3 family detector is expected to have 11 segments, but it has {0}.", platformSTEM3.Segments.Count));
            }
            if (setOnPlatform)
            {
                //You need to get the detector mode to do the correct mapping
                var isDetector3Plus = detectorSTEM is DetectorSTEM3Plus; //used in mode 36, 37
               
                // Imaging and ColorMapping use the annular list for every family member;
                // BrightField and DarkField do so only when the detector is a DetectorSTEM3Plus.
                var isAnnular_or_ColorMappingMode = (detector.Detectormode == DetectorMode.Imaging || detector.Detectormode == DetectorMode.ColorMapping);
                var isBrightFieldOrDarkField = (detector.Detectormode == DetectorMode.BrightField || detector.Detectormode == DetectorMode.DarkField); 

                // Now call the generic method to do the Mapping
                if (isAnnular_or_ColorMappingMode || (isDetector3Plus && isBrightFieldOrDarkField))
                {
                    // Annular entries 0 to 4 map to platform segments 1 to 5. Polarity is written
                    // only for enabled segments, so disabled ones keep their platform polarity.
                    for (int i = 0; i < 5; i++)
                    {
                        platformSTEM3.Segments[i + 1].Enabled = detectorSTEM.AnnularSegments[i].Enable;
                        if (detectorSTEM.AnnularSegments[i].Enable == true)
                        {
                            platformSTEM3.Segments[i + 1].Polarity = (detectorSTEM.AnnularSegments[i].Polarity.Equals(Polarity.positive)) ? enPolarity.pol_Positive : enPolarity.pol_Negative;
                        }
                    }

                    //Set Angular Segments
                    for (int i = 5; i < platformSTEM3.Segments.Count; i++)
                    {
                        // A single annular entry, index 5, drives all of segments 6 to 11
                        // together, so the annular list needs at least six entries.
                        platformSTEM3.Segments[i + 1].Enabled = detectorSTEM.AnnularSegments[5].Enable;
                        if (detectorSTEM.AnnularSegments[5].Enable == true)
                        {
                            platformSTEM3.Segments[i + 1].Polarity = (detectorSTEM.AnnularSegments[5].Polarity.Equals(Polarity.positive)) ? enPolarity.pol_Positive : enPolarity.pol_Negative;
                        }
                    }                    
                }

                //In the Angular mode the AngularSegments list is applied (not the AnnularSegments list)
                if (detector.Detectormode == DetectorMode.Angular)
                {
                    // Angular mode first disables annular segments 1 to 5 and then applies the
                    // angular list.
                    for (int i = 0; i < 5; i++)
                    {
                        platformSTEM3.Segments[i + 1].Enabled = false;
                    }

                    for (int i = 5; i < platformSTEM3.Segments.Count; i++)
                    {
                        // Shifts the loop index to the list: i = 5 reads AngularSegments[0] for
                        // segment 6, and i = 10 reads AngularSegments[5] for segment 11. A mode
                        // matching neither branch, such as STEM4 in BrightField, changes no
                        // segments.
                        int indexOfArray = i - 5;
                        platformSTEM3.Segments[i + 1].Enabled = detectorSTEM.AngularSegments[indexOfArray].Enable;
                        if (detectorSTEM.AngularSegments[indexOfArray].Enable == true)
                        {
                            platformSTEM3.Segments[i + 1].Polarity = (detectorSTEM.AngularSegments[indexOfArray].Polarity.Equals(Polarity.positive)) ? enPolarity.pol_Positive : enPolarity.pol_Negative;
                        }
                    }
                }
                              
            }
            else
            {
                //Clean the list so no old segments are added
                detectorSTEM.AnnularSegments.Clear();
                // Both lists are rebuilt from scratch so entries from an earlier read do not
                // accumulate.
                detectorSTEM.AngularSegments.Clear();

                // These track segments 6 to 11 to derive the combined sixth annular entry after
                // the loop.
                bool allAngularSegmentsEnable = true;
                int positiveSegments = 0;
                int negativeSegments = 0;
                Segment segment;
                for (int i = 0; i < platformSTEM3.Segments.Count; i++)
                {
                    segment = new Segment();
                    segment.Enable = platformSTEM3.Segments[i + 1].Enabled;
                    // Any platform polarity other than pol_Positive is read as negative.
                    segment.Polarity = (platformSTEM3.Segments[i + 1].Polarity.Equals(xTInstrument.enPolarity.pol_Positive)) ? Polarity.positive : Polarity.negative;
                    // Loop index 0 to 4 is platform segment 1 to 5 and goes to the annular list; 5
                    // to 10 is segment 6 to 11 and goes to the angular list.
                    if (i < 5)
                    {
                        detectorSTEM.AnnularSegments.Add(segment);
                    }
                    else
                    {
                        detectorSTEM.AngularSegments.Add(segment);

                        //When we are getting the values from a platform: Update the nessecary values for the Annnular Mode to update the UI correctly
                        if (!segment.Enable)
                        {
                            allAngularSegmentsEnable = false;
                        }
                        if (segment.Polarity == Polarity.positive)
                        {
                            ++positiveSegments;
                        }
                        else
                        {
                            ++negativeSegments;
                        }
                    }
                }

                //Create an additional annular segment that represents the segments 6-11 together
                //If all the 6-11 are enabled then this segment is also enabled, and the polarity is the polarity of the 6-11 segments
                //If the 6-11 don't have the same polarity then we have a dispersion and the segment is disabled
                segment = new Segment();
                // The combined entry is enabled only if all six angular segments are enabled with
                // one polarity. Six enabled and positive gives enabled and positive; four positive
                // and two negative gives disabled, as does any disabled segment.
                if (!allAngularSegmentsEnable || (positiveSegments > 0 && negativeSegments > 0))
                {
                    //Either AngularMode is disable or we have a disperstion
                    //In either the case the AnnularMode should be disable
                    segment.Enable = false;
                }
                else
                {
                    segment.Enable = true;
                    // All six share one polarity here, so a positive count above zero means every
                    // segment is positive.
                    segment.Polarity = (positiveSegments > 0) ? Polarity.positive : Polarity.negative; 
                }
                // Placed at annular index 5, mirroring the write path, where that entry drives
                // segments 6 to 11 together.
                detectorSTEM.AnnularSegments.Add(segment); //this always is the 6th annular segment
            }

            return detector;
        }

        #endregion

        #region GetPlatformDetectorType Helpers

        /// <summary>
        /// A null list throws SALException; a list without the requested type returns null, which
        /// callers must handle.
        /// </summary>
        private static ViewServerLib.IDetectorType GetPlatformDetectorType(ViewServerLib.IDetectorList activePlatformDetectors, xTInstrument.enDetectorType platformDetectorTypeEnum)
        {
            if (activePlatformDetectors == null)
                throw new Infrastructure.SALException("IDetectorList count is zero.");

            foreach (IDetectorType type in activePlatformDetectors.DetectorTypes)
            {
                if (type.DetectorType.Equals(platformDetectorTypeEnum))
                    return type;
            }
            
            return null;
        }

        /// <summary>
        /// Returns the first detector whose Type matches, or null when none does.
        /// </summary>
        private static xTInstrument.IDetector GetActualDetectorObject(IDetectors2 detectors, xTInstrument.enDetectorType type)
        {
            foreach (xTInstrument.IDetector detector in detectors)
            {
                if (detector.Type == type)
                    return detector;
            }
            return null;        // not found
        }

        #endregion

        #region Detector Data structures

        /// <summary>
        /// Type converter function alias for converting a BeamType to a ViewServerLib.IBeam
        /// </summary>
        protected delegate IBeam BeamHandler(IDualBeamDataSource dataSource);

        /// <summary>
        /// Returns the ViewServerLib Beam based on the given BeamType.
        /// </summary>
        /// <param name="beam">The beam type</param>
        /// <param name="quadIndex">The quad index.</param>
        /// <returns></returns>
        protected virtual IBeam GetBeam(BeamType beam, int quadIndex)
        {
            // An unmapped beam becomes SALImagingException, while an unknown quad surfaces as
            // KeyNotFoundException from dataSourceMap.
            BeamHandler handler;
            try
            {
                handler = beamMap[beam];
            }
            catch (KeyNotFoundException ex)
            {
                throw new SALImagingException(
                    string.Format("Imaging beam of type {0} is not supported.", beam), 
                    ex);
            }
            return handler(dataSourceMap[quadIndex]);
        }

        /// <summary>
        /// Resolves the beam on its default quad from QuadIndexMap.
        /// </summary>
        protected virtual IBeam GetBeam(BeamType beam)
        {
            return GetBeam(beam, GetDefaultQuadIndex(beam));
        }

        /// <summary>
        /// Gets the platform beam's detector type and detector.
        /// </summary>
        /// <param name="beam">The beam.</param>
        /// <param name="detectorType">The type of detector to get.</param>
        /// <param name="detectorMode">The detector mode to get.</param>
        /// <param name="platformDetectorType">Return value - platform detector type.</param>
        /// <param name="platformDetector">Return value - platform detector.</param>
        private void GetDetectorData(
            IBeam beam, 
            Rendario.Applications.SAL.DetectorType detectorType, 
            Rendario.Applications.SAL.DetectorMode detectorMode, 
            out ViewServerLib.IDetectorType platformDetectorType,
            out xTInstrument.IDetector platformDetector)
        {
            // Converts the SAL enums with the helper classes and delegates to the platform-enum
            // overload.
            xTInstrument.enDetectorType platformDetectorTypeEnum = DetectorTypeHelper.GetPlatformDetectorType(detectorType);
            xTInstrument.enDetectorMode platformDetectorModeEnum = DetectorModeHelper.GetPlatformDetectorMode(detectorMode);
            GetDetectorData(beam, platformDetectorTypeEnum, platformDetectorModeEnum, out platformDetectorType, out platformDetector);
        }

        /// <summary>
        /// If the type is not on the beam's active list, both outputs stay null without an
        /// exception. dtm_Undefined keeps the active mode. Otherwise the first mode with the
        /// requested enum that contains a detector of this type is chosen and activated if it is
        /// not already active, so this lookup can change platform state.
        /// </summary>
        private void GetDetectorData(IBeam beam, xTInstrument.enDetectorType platformDetectorTypeEnum, xTInstrument.enDetectorMode platformDetectorModeEnum, out IDetectorType platformDetectorType, out xTInstrument.IDetector platformDetector)
        {
            platformDetector = null;
            platformDetectorType = GetPlatformDetectorType(beam.ActiveDetectorList, platformDetectorTypeEnum);

            if (platformDetectorType != null)
            {
                if (platformDetectorModeEnum == xTInstrument.enDetectorMode.dtm_Undefined)
                {
                    // if no mode is specified, use the currently active detector mode for the detector type
                    IDetectors2 platformDetectors = platformDetectorType.ActiveDetectorMode.Detectors;
                    platformDetector = GetActualDetectorObject(platformDetectors, platformDetectorTypeEnum);
                }
                else
                {
                    // find the correct detector mode 
                    IDetectorModes platformDetectorModes = platformDetectorType.DetectorModes;
                    bool foundDetectorMode = false;
                    foreach (ViewServerLib.IDetectorMode mode in platformDetectorModes)
                    {
                        if (mode.DetectorMode == platformDetectorModeEnum)
                        {
                            IDetectors2 detectors = mode.Detectors;
                            platformDetector = GetActualDetectorObject(detectors, platformDetectorTypeEnum);
                            if (platformDetector != null)
                            {
                                foundDetectorMode = true;
                                // found the right detector
                                if (platformDetectorType.ActiveDetectorMode.DetectorMode != mode.DetectorMode)
                                {
                                    SetActivePlatformDetectorMode(platformDetectorType, mode);
                                }
                                break;
                            }
                        }
                    }

                    // A requested mode that does not exist, or that holds no detector of this
                    // type, raises SALException naming the SAL type and mode.
                    if(!foundDetectorMode)
                    {
                        ThrowDetectorModeNotSupportedException(platformDetectorTypeEnum, platformDetectorModeEnum);
                    }
                }
            }
        }

        /// <summary>
        /// Builds a prototype of the SAL type, fills gain and offset scaled to 0 to 100, and
        /// records the mode; a missing or unselectable platform detector throws
        /// NotSupportedException first.
        /// </summary>
        private Detector GetGenericDetectorProperties(xTInstrument.IDetector platformDetector, Rendario.Applications.SAL.DetectorType detectorType, Rendario.Applications.SAL.DetectorMode detectorMode)
        {
            if (platformDetector == null || !platformDetector.IsSelectable)
            {
                ThrowDetectorNotSupportedException(detectorType);
            }

            Detector detector = CreateDetectorPrototype(detectorType);
            GetOffsetGain(platformDetector, detector);

            detector.Detectormode = detectorMode;

            return detector;
        }

        /// <summary>
        /// Rejects a missing or unselectable platform detector before writing gain and offset.
        /// </summary>
        private void SetGenericDetectorProperties(xTInstrument.IDetector platformDetector, Detector detector)
        {
            if (platformDetector == null || !platformDetector.IsSelectable)
            {
                ThrowDetectorNotSupportedException(detector);
            }

            SetOffsetGain(platformDetector, detector);
        }

        /// <summary>
        /// Values are treated as 0 to 100 and mapped into the control's logical limits. For
        /// example, with limits 0 to 200 a gain of 25 is written as 50. Gain is never written for
        /// Direct detectors, and each value is written only when present.
        /// </summary>
        private static void SetOffsetGain(xTInstrument.IDetector platformDetector, Rendario.Applications.SAL.Detector detector)
        {
            if (detector.Gain.HasValue && detector.DetType != DetectorType.Direct)
            {
                double min;
                double max;
                ((IControlItemFloat)platformDetector.Gain).GetLogicalLimits(out min, out max);
                double scaledValue = ScaleRangeToServer(detector.Gain.Value, max, min);
                ((IControlItemFloat)platformDetector.Gain).Value = scaledValue;
            }
            if (detector.Offset.HasValue)
            {
                double min;
                double max;
                ((IControlItemFloat)platformDetector.Offset).GetLogicalLimits(out min, out max);
                double scaledValue = ScaleRangeToServer(detector.Offset.Value, max, min);
                ((IControlItemFloat)platformDetector.Offset).Value = scaledValue;
            }
        }

        /// <summary>
        /// Reads gain and offset scaled to 0 to 100. Ulf, Ssd and Scintillator types, or a platform
        /// Ulf detector, read nothing. Direct and RetractableSTEM skip gain, and CBS skips offset.
        /// For example, limits -100 to 100 and a raw value of 0 read as 50.
        /// </summary>
        private static void GetOffsetGain(xTInstrument.IDetector platformDetector, Rendario.Applications.SAL.Detector detector)
        {
            //The generic get is not supported for the ulf and ssd detectors
            if (detector.DetType == DetectorType.Ulf || detector.DetType == DetectorType.Ssd)
            {
                return;
            }

            //Gain and offset are not read for these detectors
            if (platformDetector.Type == xTInstrument.enDetectorType.edtUlf || detector.DetType == DetectorType.Scintillator)
            {
                return;          
            }            

            //Gain is not read for these detector types
            if (detector.DetType != DetectorType.Direct && detector.DetType != DetectorType.RetractableSTEM)
            {
                double min;
                double max;
                ((IControlItemFloat)platformDetector.Gain).GetLogicalLimits(out min, out max);
                detector.Gain = ScaleRangeToApplication(((IControlItemFloat)platformDetector.Gain).Value, max, min);   
            }

            // Only the offset read is guarded; a failure while reading gain propagates to the
            // caller.
            try
            {
                //CBS has offset, but not in logical units
                if (detector.DetType != DetectorType.CBS)
                {
                    double min;
                    double max;
                    ((IControlItemFloat)platformDetector.Offset).GetLogicalLimits(out min, out max);
                    detector.Offset = ScaleRangeToApplication(((IControlItemFloat)platformDetector.Offset).Value, max, min);
                }
            }
            catch (NotImplementedException)
            {
                // offset is not available on this detector
            }
            catch (COMException ex)
            {
                if (ex.ErrorCode != E_UNEXPECTED && ex.ErrorCode != E_NOTIMPL)
                {
                    throw;
                }
            }
        }

        #endregion

        #region Scaling functions for Gain/Offset

        /// <summary>
        /// Scales properties to application range (0 - 100).
        /// </summary>
        /// <param name="value">original value</param>
        /// <param name="max">maximum of original range</param>
        /// <param name="min">minimum of original range</param>
        /// <returns>scaled value that is within range 0 - 100%</returns>
        protected static double ScaleRangeToApplication(double value, double max, double min)
        {
            // Maps value from [min, max] onto 0 to 100: with min 10 and max 30, a value of 20
            // gives (10 / 20) * 100 = 50. Values outside the limits fall outside 0 to 100, because
            // nothing is clamped.
            return ((value - min) / (max - min)) * 100;
        }
        /// <summary>
        /// Scales properties to server range (min - max).
        /// </summary>
        /// <param name="value">original value</param>
        /// <param name="max">maximum of server range</param>
        /// <param name="min">minimum of server range</param>
        /// <returns>scaled value that is within server range (min - max)</returns>
        protected static double ScaleRangeToServer(double value, double max, double min)
        {
            // Inverse of ScaleRangeToApplication: with min 10 and max 30, 50 gives (20 * 50 / 100)
            // + 10 = 20. No clamping is applied.
            return ((max - min) * value / 100) + min;
        }

        #endregion

        #region Exception Helpers

        /// <summary>
        /// Every overload ends in the DetectorType version and throws NotSupportedException; none
        /// of them returns normally.
        /// </summary>
        protected static void ThrowDetectorNotSupportedException(Rendario.Applications.SAL.Detector detector, Exception innerEx)
        {
            ThrowDetectorNotSupportedException(detector.DetType, innerEx);
        }

        protected static void ThrowDetectorNotSupportedException(Rendario.Applications.SAL.Detector detector)
        {
            ThrowDetectorNotSupportedException(detector.DetType);
        }

        protected static void ThrowDetectorNotSupportedException(Rendario.Applications.SAL.DetectorType detectorType)
        {
            ThrowDetectorNotSupportedException(detectorType, null);
        }

        protected static void ThrowDetectorNotSupportedException(Rendario.Applications.SAL.DetectorType detectorType, Exception innerEx)
        {
            throw new NotSupportedException(string.Format("Detector of type '{0}' is not yet supported.", detectorType), innerEx);
        }

        /// <summary>
        /// Converts the platform enums to SAL enums so the message names SAL types and modes.
        /// </summary>
        private static void ThrowDetectorModeNotSupportedException(xTInstrument.enDetectorType dt, xTInstrument.enDetectorMode dtm)
        {
            ThrowDetectorModeNotSupportedException(DetectorTypeHelper.GetSALDetectorType(dt), DetectorModeHelper.GetSALDetectorMode(dtm));
        }

        private static void ThrowDetectorModeNotSupportedException(Rendario.Applications.SAL.DetectorType dt, Rendario.Applications.SAL.DetectorMode dtm)
        {
            throw new SALException(string.Format("Detector mode '{0}' can't be set on for Detector '{1}'.", dtm, dt));
        }

        protected static void ThrowBeamNotSupportedException(BeamType beam)
        {
            throw new SALException(string.Format("Beam type '{0}' is currently not supported.", beam));
        }

        #endregion

        #region Preset Helpers

        /// <summary>
        /// Immutable pair of the Detector subclass created by CreateDetectorPrototype and the
        /// handler that writes or reads its type-specific values.
        /// </summary>
        protected struct DetectorSpecifics
        {
            private readonly Type detectorClassType;
            private readonly DetectorSpecificPropertiesHandler propertyHandler;

            public Type ClassType
            {
                get { return this.detectorClassType; }
            }

            public DetectorSpecificPropertiesHandler PropertyHandler
            {
                get { return this.propertyHandler; }
            }

            public DetectorSpecifics(Type detectorClassType, DetectorSpecificPropertiesHandler propertyHandler)
            {
                this.detectorClassType = detectorClassType;
                this.propertyHandler = propertyHandler;
            }
        }

        /// <summary>
        /// With setOnPlatform true a handler writes the SAL detector's values to the platform; with
        /// false it copies platform values into the SAL detector. Either way it returns the same
        /// detector instance.
        /// </summary>
        protected delegate Detector DetectorSpecificPropertiesHandler(xTInstrument.IDetector platformDetector, Detector detector, bool setOnPlatform);

        /// <summary>
        /// Builds the preset search criteria; for the electron beam the current lens mode is included.
        /// </summary>
        private SearchCriteria GetPresetSearchCriteria(DetectorType detectorType, DetectorMode detectorMode, BeamType beamType, RenderingMode renderingMode)
        {
            SearchCriteria criteria;
            // The electron beam's lens mode is read live on every call, so presets differ per lens
            // mode only for that beam.
            if (beamType == BeamType.Electron)
            {
                ElectronBeamLensMode lensMode = beams.ElectronBeam.LensModeControl.LensMode;
                criteria = new SearchCriteria(beamType, detectorType, detectorMode, renderingMode, lensMode);
            }
            else
            {
                criteria = new SearchCriteria(beamType, detectorType, detectorMode, renderingMode);
            }
            return criteria;
        }

        /// <summary>
        /// Builds and searches up the list for a combination. If requested combination isn't found
        /// it gets generated out of OM and appended to DetectorPresetItems list.
        /// </summary>
        /// <param name="criteria">criteria about what to search for in the object model</param>
        /// <returns>a DetectorPresetItem (contains the search criteria and the complete OM strings to it)</returns>
        private DetectorPresetItem SearchForPreset(SearchCriteria criteria)
        {
            // search for criteria in presetList
            foreach (DetectorPresetItem item in presetList)
            {
                // Returns the first cached item whose criteria compare equal, so each distinct
                // criteria set creates at most one preset object.
                if (item.Criteria.IsEqual(criteria))
                {
                    return item;
                }
            }

            // The criteria produce the object-model path under which the preset is looked up.
            string omString = criteria.GetOMString();

            // now if preset isn't list yet, create and append it
            OMDetectorPreset omDetectorPreset = new OMDetectorPreset(sessionInfo, omString);
            if (omDetectorPreset == null)
            {
                throw new SALImagingException(string.Format("Detector preset item is not supported by the microscope. Criteria: {0}", criteria));
            }
            DetectorPresetItem increaseItem = new DetectorPresetItem(criteria, omDetectorPreset);
            // Cached items are never removed or refreshed for the lifetime of the manager.
            presetList.Add(increaseItem);

            return increaseItem;
        }

        /// <summary>
        /// Gets the detector presets based on the specified criteria
        /// </summary>
        /// <param name="criteria">The criteria.</param>
        /// <returns></returns>
        private Detector GetDetectorPresets(SearchCriteria criteria)
        {
            // Gain and offset come from the preset's own detector object, not the live detector;
            // the mode is copied from the criteria, not read from the platform.
            SalLogger.Log(string.Format("GetDetectorPresets - Criteria {0}", criteria));

            // find preset
            OMDetectorPreset omDetectorPreset = SearchForPreset(criteria).Preset;

            Detector detector = CreateDetectorPrototype(criteria.detectorType);   
            GetOffsetGain(omDetectorPreset.OMDetector, detector);  
            detector.Detectormode = criteria.detectorMode;

            return detector;
        }

        /// <summary>
        /// Sets the detector presets to the platform based on the specified criteria
        /// </summary>
        /// <param name="detector">The detector.</param>
        /// <param name="criteria">The criteria.</param>
        private void SetDetectorPreset(Detector detector, SearchCriteria criteria)
        {
            SalLogger.Log(string.Format("SetDetectorPresets - Criteria {0}", criteria));

            // Only gain and offset are written to the preset; type-specific handlers are not
            // applied to presets.
            SetOffsetGain(SearchForPreset(criteria).Preset.OMDetector, detector);
        }       

        #endregion

        #region default quad index resolver

        /// <summary>
        /// Gets the default quad index for the given beam.
        /// </summary>
        /// <param name="beam">The beam.</param>
        /// <returns></returns>
        protected int GetDefaultQuadIndex(BeamType beam)
        {
            try
            {
                // Missing keys become SALImagingException; QuadIndexMap covers Electron, Ion,
                // Optical and ExtEnv.
                return QuadIndexMap[beam];
            }
            catch (KeyNotFoundException ex)
            {
                throw new SALImagingException(
                    string.Format("Data source for beam {0} is not supported.", beam), 
                    ex);
            }
        }

        #endregion

        #region Detector Construction and Initialization

        /// <summary>
        /// Creates the prototype for the given SAL detector type.
        /// </summary>
        /// <param name="detectorType">Type of the detector.</param>
        /// <returns></returns>
        private Detector CreateDetectorPrototype(Rendario.Applications.SAL.DetectorType detectorType)
        {
            // Known types are created through Activator.CreateInstance, so each registered class
            // needs a public parameterless constructor. Unknown types become a plain Detector with
            // DetType set and Name taken from the enum text.
            Detector detector = null;
            try
            {
                if (detectorTypeList.ContainsKey(detectorType))
                {
                    detector = (Detector)Activator.CreateInstance(detectorTypeList[detectorType].ClassType);
                }
                else
                {
                    // use generic type for any type we don't know about
                    detector = new Detector();
                    detector.DetType = detectorType;
                    detector.Name = detectorType.ToString();
                }
            }
            catch (KeyNotFoundException)
            {
                ThrowDetectorNotSupportedException(detectorType);
            }

            return detector;
        }

        /// <summary>
        /// Checks whether a the given platform detector type is supported.
        /// </summary>
        /// <param name="detectorTypePlatform">The detector type platform.</param>
        /// <returns></returns>
        private bool IsDetectorSupported(xTInstrument.enDetectorType detectorTypePlatform)
        {

            // Unsupported types are logged on every call, so repeated queries log repeatedly.
            bool isSupported = false;

            if (DetectorTypeHelper.IsPlatformTypeSupported(detectorTypePlatform))
            {
                isSupported = true;
            }
            else
            {
                SalLogger.Log(string.Format("Platform detector type {0} is not supported by SAL. SAL needs to be updated.", detectorTypePlatform));
            }

            return isSupported;
        }

        #endregion

        #region DataSource Handling

        /// <summary>
        /// Switches the data source of the beam's default quad to that beam.
        /// </summary>
        protected void SetDataSourceActiveBeam(BeamType beam)
        {
            SetDataSourceActiveBeam(beam, GetDefaultQuadIndex(beam));
        }

        protected void SetDataSourceActiveBeam(BeamType beam, int quadIndex)
        {
            // The quad range is checked first; after that dataSourceMap and beamMap are indexed
            // directly, so a missing view or beam surfaces as KeyNotFoundException.
            ThrowIfQuadOutOfRange(quadIndex);

            IDualBeamDataSource dataSource = dataSourceMap[quadIndex];
            SetDataSourceActiveBeam(dataSource, beamMap[beam](dataSource));
        }

        /// <summary>
        /// Derived classes decide how a data source makes the given beam active; called from
        /// AttachDetector before the detector is resolved.
        /// </summary>
        protected abstract void SetDataSourceActiveBeam(IDualBeamDataSource source, IBeam beam);

        private IDetectorLists GetModeLists(BeamType beam)
        {
            return GetModeLists(beam, GetDefaultQuadIndex(beam));
        }

        /// <summary>
        /// Returns all detector lists of the beam, not only the active one; AvailableDetectorTypes
        /// relies on this to collect types across lists.
        /// </summary>
        protected virtual IDetectorLists GetModeLists(BeamType beam, int quadIndex)
        {
            IBeam vbeam = GetBeam(beam, quadIndex);

            return vbeam.DetectorLists;
        }

        /// <summary>
        /// Delegates to the detector list specific implementation of setting platform detector type specified on a certain beam
        /// </summary>
        /// <param name="vbeam">The beam to set detector type on.</param>
        /// <param name="dtt">The detector type to set.</param>
        protected abstract void SetBeamActiveDetectorType(ViewServerLib.IBeam vbeam, ViewServerLib.IDetectorType dtt);

        /// <summary>
        /// Delegates to the detector list specific implementation of setting platform detector mode on a certain platform detector
        /// </summary>
        protected abstract void SetActivePlatformDetectorMode(
            ViewServerLib.IDetectorType platformDetectorType,
            ViewServerLib.IDetectorMode platformDetectorMode);

        #endregion

        #region Validation

        /// <summary>
        /// The quad range is checked before the beam, so an out-of-range quad reports
        /// ArgumentException even for an unsupported beam.
        /// </summary>
        private void ThrowIfNotValid(BeamType beamType, int quadIndex)
        {
            ThrowIfQuadOutOfRange(quadIndex);
            ThrowIfBeamTypeIsNotValid(beamType);
        }

        /// <summary>
        /// A beam must be both one this manager accepts and one listed as available by beams,
        /// checked in that order.
        /// </summary>
        private void ThrowIfBeamTypeIsNotValid(BeamType beamType)
        {
            ThrowIfBeamNotSupported(beamType);
            ThrowIfBeamNotAvailable(beamType);
        }
        
        private static void ThrowIfBeamNotSupported(BeamType beamType)
        {
            // Only Electron, Ion and ExtEnv pass; any other beam type, Optical included, raises
            // NotSupportedException here.
            if (!(beamType == BeamType.Electron || beamType == BeamType.Ion || beamType == BeamType.ExtEnv))
            {
                throw new NotSupportedException(string.Format("BeamType [{0}] not supported by DetectorManager", beamType));
            }
        }

        private void ThrowIfBeamNotAvailable(BeamType beamType)
        {
            if (!beams.AvailableBeams.Contains(beamType))
            {
                throw new BeamNotAvailableException(beamType);
            }
        }

        private static void ThrowIfQuadOutOfRange(int quadIndex)
        {
            // Accepts 1 to 4 inclusive, matching the four entries of QuadIndexMap.
            if (quadIndex < 1 || quadIndex > 4)
            {
                throw new ArgumentException(string.Format("Quad index must range from 1 to 4. Actual value was {0}.", quadIndex));
            }
        }

        private void ThrowIfDetectorNotSupported(BeamType beamType, DetectorType detectorType)
        {
            // Scintillator always passes. Any other type must appear among the prototypes
            // AvailableDetectors builds for the beam's default quad, so each validation queries
            // the platform's active detector list.
            if (!(detectorType == DetectorType.Scintillator || AvailableDetectors(beamType, false).Any(availableDetector => availableDetector.DetType == detectorType)))
            {
                ThrowDetectorNotSupportedException(detectorType);
            }
        }

        #endregion
    }
}
