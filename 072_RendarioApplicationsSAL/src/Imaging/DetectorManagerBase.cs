using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Imaging
{
    using Rendario.Common.Metadata;
    using Rendario.Common.Quantities;
    using Rendario.Common.Types;
    using Rendario.XT.Common.gen;
    using Rendario.XT.Instrument.gen;
    using Rendario.XT.ViewServer.gen;

    using Percent = Rendario.Common.Quantities.Percent;
    using DetectorType = Rendario.Applications.SAL.DetectorType;
    using DetectorMode = Rendario.Applications.SAL.DetectorMode;

    /// <summary>
    /// Manages imaging detectors.
    /// </summary>
    [Serializable]
    public abstract class DetectorManagerBase : IDetectorManager
    {
        private readonly ISessionInformation sessionInfo;
        internal List<DetectorPresetItem> presetList;
        protected Dictionary<int, IDualBeamDataSource> dataSourceMap;
        protected Dictionary<BeamType, BeamHandler> beamMap;
        protected Dictionary<DetectorType, DetectorSpecifics> detectorTypeList;
        protected Rendario.Applications.SAL.Beams.IBeams beams;

        public const int E_UNEXPECTED = unchecked((int)0x8000FFFF);  // -2147418113
        public const int E_NOTIMPL = unchecked((int)0x80004001);     // -2147467263
        private const int ObjectDoesNotExistErrorCode = unchecked((int)0x80004005); // -2147467259

        #region Protected implementation

        /// <returns>
        /// whether mirror voltage of TLD is available on this platform. Certain,
        /// not Mirror supporting TLD could return false.
        /// </returns>
        private bool mirrorVoltageIsAvailableOnTLD = true;

        readonly ObjectModelParameterBoolean pbEnableCustomFilter;
        readonly ObjectModelParameterFloat pfFilterDwellTime;
        readonly ObjectModelAction aSEFilteringActivate;
        readonly ObjectModelAction aSEFilteringDeactivate;
        readonly ObjectModelParameterBoolean pbSEFilteringIsActive;
        readonly ObjectModelControlItemFloat cfSEFilteringMinimalEnergy;
        readonly ObjectModelControlItemFloat cfSEFilteringMaximalEnergy;

        private Dictionary<BeamType, int> fullQuadIndexMap;

        /// <summary>
        /// Sets the active beam in the given dual beam data source.
        /// </summary>
        /// <param name="source">The data source.</param>
        /// <param name="beam">The beam to activate.</param>
        protected abstract void SetDataSourceActiveBeam(IDualBeamDataSource source, IBeam beam);

        /// <summary>
        /// Sets the active detector type on the given beam.
        /// </summary>
        /// <param name="vbeam">The beam.</param>
        /// <param name="dtt">The platform detector type.</param>
        protected abstract void SetBeamActiveDetectorType(IBeam vbeam, IDetectorType dtt);

        /// <summary>
        /// Sets the active detector mode within a platform detector type.
        /// </summary>
        /// <param name="platformDetectorType">The platform detector type.</param>
        /// <param name="platformDetectorMode">The detector mode to activate.</param>
        protected abstract void SetActivePlatformDetectorMode(IDetectorType platformDetectorType, IDetectorMode platformDetectorMode);

        #endregion

        #region Constructor for internal use

        /// <param name="configuration">Configuration of the platform for the specific micoscope type.</param>
        /// <param name="sessionInfo">Session info data.</param>
        /// <param name="beams">SAL beams.</param>
        protected DetectorManagerBase(ISALConfiguration configuration, ISessionInformation sessionInfo,
            Rendario.Applications.SAL.Beams.IBeams beams)
        {
            this.sessionInfo = sessionInfo;
            presetList = new List<DetectorPresetItem>();
            this.beams = beams;
            pbEnableCustomFilter = new ObjectModelParameterBoolean(sessionInfo, "Instrument.Detectors.TLD.EnableCustomFilterControl");
            pfFilterDwellTime = new ObjectModelParameterFloat(sessionInfo, "Instrument.Detectors.TLD.FilterDwellTime");
            aSEFilteringActivate = new ObjectModelAction(sessionInfo, "Instrument.Detectors.TLD.SecondaryElectronsFiltering.Activate");
            aSEFilteringDeactivate = new ObjectModelAction(sessionInfo, "Instrument.Detectors.TLD.SecondaryElectronsFiltering.Deactivate");
            pbSEFilteringIsActive = new ObjectModelParameterBoolean(sessionInfo, "Instrument.Detectors.TLD.SecondaryElectronsFiltering.IsActive");
            cfSEFilteringMaximalEnergy = new ObjectModelControlItemFloat(sessionInfo, "Instrument.Detectors.TLD.SecondaryElectronsFiltering.MaximalEnergy");
            cfSEFilteringMinimalEnergy = new ObjectModelControlItemFloat(sessionInfo, "Instrument.Detectors.TLD.SecondaryElectronsFiltering.MinimalEnergy");

            // Keys are one-based view positions: the first view is quad 1, the second is quad 2,
            // and so on. QuadIndexMap and the quad-index parameters rely on this numbering.
            dataSourceMap = new Dictionary<int, IDualBeamDataSource>();
            int i = 1;
            IViews views = sessionInfo.ViewServer.Views;
            foreach (IView view in views)
            {
                IDualBeamDataSource source = (IDualBeamDataSource)view.Datasources["DualBeam"];
                dataSourceMap.Add(i, source);
                i++;
            }

            // The supported-detector list must exist before the beam map and before any public
            // call, because AvailableDetectors and CreateDetectorPrototype read it. Derived
            // classes may override both initializers.
            InitializeSupportedDetectorList();
            InitializeBeamMap();
        }

        #endregion

        #region Protected members

        /// <summary>
        /// Initializes the map between detector types and their class types and specific properties handlers.
        /// </summary>
        protected virtual void InitializeSupportedDetectorList()
        {
            this.detectorTypeList = new Dictionary<DetectorType, DetectorSpecifics>
            {
                { DetectorType.CDEM, new DetectorSpecifics(typeof(DetectorCDEM), CdemDetectorProperties) },
                { DetectorType.TLD, new DetectorSpecifics(typeof(DetectorTLD), TldDetectorProperties) },
                { DetectorType.ETD, new DetectorSpecifics(typeof(DetectorETD), EtdDetectorProperties) },
                { DetectorType.STEM3, new DetectorSpecifics(typeof(DetectorSTEM3), STEM3DetectorProperties) },
                { DetectorType.STEM3Plus, new DetectorSpecifics(typeof(DetectorSTEM3Plus), Stem3FamilyDetectorProperties) },
                { DetectorType.STEM4, new DetectorSpecifics(typeof(DetectorSTEM4), Stem3FamilyDetectorProperties) }
            };
        }

        /// <summary>
        /// The map between imaging beam types and corresponding quad indexes.
        /// </summary>
        protected Dictionary<BeamType, int> QuadIndexMap
        {
            // Built lazily on first use. FIB maps to quad 4, but InitializeBeamMap never adds FIB,
            // so a FIB lookup passes validation and then fails in GetBeam.
            get
            {
                if (fullQuadIndexMap == null)
                {
                    this.fullQuadIndexMap = new Dictionary<BeamType, int>();
                    this.fullQuadIndexMap.Add(BeamType.ELECTRON, 1);
                    this.fullQuadIndexMap.Add(BeamType.ION, 2);
                    this.fullQuadIndexMap.Add(BeamType.FIB, 4);
                    this.fullQuadIndexMap.Add(BeamType.OPTICAL, 3);
                }
                return this.fullQuadIndexMap;
            }
        }

        /// <summary>
        /// Initializes the map between imaging beam type and beam <seealso cref="P:BeamMap"/>.
        /// </summary>
        protected virtual void InitializeBeamMap()
        {
            this.beamMap = new Dictionary<BeamType, DetectorManagerBase.BeamHandler>();
            // Only beams the session reports as available get a handler; lookups for other beams
            // fail in GetBeam with SALImagingException.
            if (this.IsConfigured(BeamType.ELECTRON))
            {
                this.beamMap.Add(BeamType.ELECTRON, delegate (IDualBeamDataSource ds) { return ds.Beams.ElectronBeam; });
            }
            if (this.IsConfigured(BeamType.ION))
            {
                this.beamMap.Add(BeamType.ION, delegate (IDualBeamDataSource ds) { return ds.Beams.IonBeam; });
            }
            if (this.IsConfigured(BeamType.OPTICAL))
            {
                this.beamMap.Add(BeamType.OPTICAL, delegate (IDualBeamDataSource ds) { return ds.Beams.OpticalBeam; });
            }
        }

        #endregion

        #region IDetectorManager Members

        /// <summary>
        /// Attempts to get the gain offset limits.
        /// </summary>
        public bool TryGetGainOffsetLimits(Detector detector, out double minGain, out double maxGain, out double minOffset, out double maxOffset)
        {
            // Each call tries the detector type path first and then the per-device name path under
            // Detectors.Detectors. The out values stay 0.0 whenever false is returned.
            var omGainOffset = new OMObjectGainOffsetTable(sessionInfo, string.Format("Instrument.Detectors.{0}", detector.DetType));

            // Check to see whether we can find the detector preset under its type name.
            // Otherwise, check under its device name.
            minGain = maxGain = minOffset = maxOffset = 0.0;
            if (!omGainOffset.IsAvailable)
            {
                omGainOffset = new OMObjectGainOffsetTable(sessionInfo, string.Format("Instrument.Detectors.Detectors.{0}", detector.Name));
                if (!omGainOffset.IsAvailable)
                {
                    return false;
                }
            }

            // Any failure in the lookup, COM or otherwise, becomes a false result with zeroed
            // outputs.
            try
            {
                omGainOffset.GetLimits(out minGain, out maxGain, out minOffset, out maxOffset);
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Attempts to get the gain and offset settings for a detector preset.
        /// </summary>
        public bool TryGetGainOffset(Detector detector, Percent contrast, Percent brightness, out double gain, out double offset)
        {
            var omGainOffset = new OMObjectGainOffsetTable(sessionInfo, string.Format("Instrument.Detectors.{0}", detector.DetType));

            // Check to see whether we can find the detector preset under its type name.
            // Otherwise, check under its device name.
            gain = offset = 0.0;
            if (!omGainOffset.IsAvailable)
            {
                omGainOffset = new OMObjectGainOffsetTable(sessionInfo, string.Format("Instrument.Detectors.Detectors.{0}", detector.Name));
                if (!omGainOffset.IsAvailable)
                {
                    return false;
                }
            }

            try
            {
                // Contrast and brightness are passed as absolute percentages, the same scale that
                // ReverseLookup returns.
                omGainOffset.ForwardLookup(
                    contrast.GetValue(PercentType.Absolute), 
                    brightness.GetValue(PercentType.Absolute), 
                    out gain, out offset);
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Attempts to get the contrast and brightness settings using a GainOffset look up table.
        /// The settings are converted from the logarithmic gain offset values into the linear scale.
        /// </summary>
        /// <param name="detector">The <seealso cref="Detector"/> used for the lookup</param>
        /// <param name="gain">Preset Gain value used for the query.</param>
        /// <param name="offset">Preset Offset value used for the query</param>
        /// <param name="contrast">The calculated <seealso cref="Percent"/> value for contrast.</param>
        /// <param name="brightness">The calculated <seealso cref="Percent"/> value for brightness.</param>
        /// <returns><see cref="bool"/> flag indicating of query successful.</returns>
        public bool TryGetContrastBrightness(Detector detector, double gain, double offset, out Percent contrast, out Percent brightness)
        {
            var omGainOffset = new OMObjectGainOffsetTable(sessionInfo, string.Format("Instrument.Detectors.{0}", detector.DetType));

            // Check to see whether we can find the detector preset under its type name.
            // Otherwise, check under its device name.
            contrast = new Percent(0.0, PercentType.Absolute);
            brightness = new Percent(0.0, PercentType.Absolute);
            if (!omGainOffset.IsAvailable)
            {
                omGainOffset = new OMObjectGainOffsetTable(sessionInfo, string.Format("Instrument.Detectors.Detectors.{0}", detector.Name));
                if (!omGainOffset.IsAvailable)
                {
                    return false;
                }
            }

            try
            {
                double contrastPerc;
                double brightnessPerc;
                omGainOffset.ReverseLookup(gain, offset, out contrastPerc, out brightnessPerc);
                contrast = new Percent(contrastPerc, PercentType.Absolute);
                brightness = new Percent(brightnessPerc, PercentType.Absolute);
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Attempts to get Pathological detector recovery table <seealso cref="IGainOffset.PathologicalRecoveryTableLookup"/>
        /// </summary>
        /// <param name="detector">The <seealso cref="Detector"/> used for the lookup</param>
        /// <param name="spot">Spot size used for query</param>
        /// <param name="voltage">Highvoltage used for query</param>
        /// <param name="contrast">The calculated <seealso cref="Percent"/> value for contrast.</param>
        /// <param name="brightness">The calculated <seealso cref="Percent"/> value for brightness.</param>
        /// <returns><see cref="bool"/> flag indicating of query successful.</returns>
        public bool TryGetPathologicalRecoveryTable(Detector detector, double spot, Voltage voltage, out Percent contrast, out Percent brightness)
        {
            // Create the look table.
            OMObjectGainOffsetTable omDetectorGainOffset = new OMObjectGainOffsetTable(
                sessionInfo,
                string.Format("Instrument.Detectors.{0}", detector.DetType));

            // Check to see whether we can find the detector preset under its type name.
            // Otherwise, check under its device name.
            contrast = new Percent(0.0, PercentType.Absolute);
            brightness = new Percent(0.0, PercentType.Absolute);
            if (!omDetectorGainOffset.IsAvailable)
            {
                omDetectorGainOffset = new OMObjectGainOffsetTable(
                    sessionInfo,
                    string.Format("Instrument.Detectors.Detectors.{0}", detector.Name));
                if (!omDetectorGainOffset.IsAvailable)
                {
                    return false;
                }
            }

            try
            {
                // Lookup the preset given the settings
                double r1;
                double r2;
                // The voltage is passed to the table in kilovolts, so 5000 V is sent as 5.
                omDetectorGainOffset.PathologicalRecoveryTableLookup(spot,
                    voltage.GetValue(SIPrefix.kilo), out r1, out r2);

                contrast = new Percent(r1, PercentType.Absolute);
                brightness = new Percent(r2, PercentType.Absolute);
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Gets the gain logical limits, raw value limits published by the LUT
        /// </summary>
        /// <param name="detector">Considered detector</param>
        /// <returns></returns>
        public Limits<double> GetGainLogicalLimits(Detector detector)
        {
            // Unlike the Try methods, the logical limits use only the type path, with no fallback
            // to the device name, and they throw when the table is unavailable.
            var foundDetectorName = string.Format("Instrument.Detectors.{0}", detector.DetType);
            var omGainOffset = new OMObjectGainOffsetTable(sessionInfo, foundDetectorName);

            if (!omGainOffset.IsAvailable)
            {
                throw new Exception("The detectorPresetName: " + foundDetectorName + " is not found for the detector " + detector.Name);
            }

            try
            {
                return omGainOffset.GetGainLogicalLimits();
            }
            catch (Exception ex)
            {
                throw new Exception("Gain Logical limits is not accessible. Detector " + foundDetectorName + " ", ex);
            }
        }

        /// <summary>
        /// Gets the offset logical limits, raw value limits published by the LUT
        /// </summary>
        /// <param name="detector">Considered detector</param>
        /// <returns></returns>
        public Limits<double> GetOffsetLogicalLimits(Detector detector)
        {
            var foundDetectorName = string.Format("Instrument.Detectors.{0}", detector.DetType);
            var omGainOffset = new OMObjectGainOffsetTable(sessionInfo, foundDetectorName);

            if (!omGainOffset.IsAvailable)
            {
                throw new Exception("The detectorPresetName: " + foundDetectorName + " is not found for the detector " + detector.Name);
            }

            try
            {
                return omGainOffset.GetOffsetLogicalLimits();
            }
            catch (Exception ex)
            {
                throw new Exception("Offset Logical limits is not accessible. Detector " + foundDetectorName + " ", ex);
            }
        }

        /// <summary>
        /// Attaches a detector to a ViewServer imaging beam.
        /// </summary>
        /// <param name="beam">The beam to attach the detector.</param>
        /// <param name="detectorType">The type of detector.</param>
        public void AttachDetector(BeamType beam, DetectorType detectorType)
        {
            this.ThrowIfBeamTypeIsNotValid(beam);
            this.ThrowIfDetectorNotSupported(beam, detectorType);
            this.AttachDetector(beam, detectorType, this.GetDefaultQuadIndex(beam));
        }

        /// <summary>
        /// Attaches a detector to a ViewServer imaging beam.
        /// </summary>
        /// <param name="beam">The beam to attach the detector.</param>
        /// <param name="detectorType">The type of detector.</param>
        /// <param name="quadIndex">The one-based index of the quad to use for imaging. Use 1 for electron, 2 for ion.</param>
        public void AttachDetector(BeamType beam, DetectorType detectorType, int quadIndex)
        {
            this.ThrowIfNotValid(beam, quadIndex);
            this.ThrowIfDetectorNotSupported(beam, detectorType);

            // Select the correct quad
            this.SetDataSourceActiveBeam(beam, quadIndex);

            // Return before modifying microscope if there is no detector to attach
            if (detectorType.Equals(DetectorType.NONE))
            {
                return;
            }

            // Attach the detector
            var vbeam = this.GetBeam(beam, quadIndex);
            IDetectorType dtt;
            Rendario.XT.Instrument.gen.IDetector pd;
            this.GetDetectorData(vbeam, detectorType, DetectorMode.ACTIVE, out dtt, out pd);

            // Set Active Detector Type before attaching detector.
            // Setting the detector type should ensure Detector Mode switch, if needed.
            this.SetBeamActiveDetectorType(vbeam, dtt);

            // attach the detector to the image data source. The data source will set the detector
            // active if no other detectors are attached. check Rendario.XT.Instrument.gen.ImageDataSource for more info
            string activeDetectorSetName = vbeam.ActiveDetectorList.State;
            // The same detector is attached under three set names: the plain set plus its ", SPI"
            // and ", !SPI" variants. All three must stay in sync.
            vbeam.Image.AttachDetector(activeDetectorSetName, pd);
            //Additionally the detector shall be attached to the imaging image data sources coming via the channel
            vbeam.Image.AttachDetector(string.Format("{0}, SPI", activeDetectorSetName), pd);
            vbeam.Image.AttachDetector(string.Format("{0}, !SPI", activeDetectorSetName), pd);
        }

        /// <summary>
        /// Attaches selected detector configuration for a beam and given mix settings
        /// items, to a ViewServer imaging beam.
        /// </summary>
        /// <param name="beam">The beam to attach the detector settings.</param>
        /// <param name="mixSettings">List of <seealso cref="MixDetectorSettings"/>.</param>
        public void AttachDetectorConfiguration(BeamType beam, MixSettings mixSettings)
        {
            // Throw not supported if the mixing is not available
            if (!Rendario.Applications.SAL.Microscope.GetMicroscopeInterface().Imaging.IsPiaMixingAvailable)
            {
                throw new Exception("Pia mixing is not available on this tool. Remove imaging settings that set mixing parameters.");
            }
        }

        private DetectorConfigurationItem GetDetectorConfigurationItem(IBeam vbeam, MixDetectorSettings detectorSettings)
        {
            IDetectorType dtt;
            Rendario.XT.Instrument.gen.IDetector pd;
            this.GetDetectorData(vbeam, detectorSettings.Detector.DetType, DetectorMode.ACTIVE, out dtt, out pd);
            return new DetectorConfigurationItem(pd, detectorSettings.Ratio, detectorSettings.Inversion);
        }

        /// <summary>
        /// Sets an imaging detector into a ViewServer imaging beam.
        /// If the detector isn't already attached, this method attaches the detector first.
        /// This method sets the data source to use the proper quadrant
        /// and changes the active detector to the type requested.
        /// </summary>
        /// <param name="beam">The beam to set the detector, also indicating the quad to set the detector for.</param>
        /// <param name="detector">The detector to set.</param>
        public void SetDetector(BeamType beam, Detector detector)
        {
            this.ThrowIfBeamTypeIsNotValid(beam);
            this.ThrowIfDetectorNotSupported(beam, detector.DetType);
            this.SetDetector(beam, detector, this.GetDefaultQuadIndex(beam));
        }

        /// <summary>
        /// Sets an imaging detector into a ViewServer imaging beam.
        /// If the detector isn't already attached, this method attaches the detector first.
        /// This method sets the data source to use the proper quadrant
        /// and changes the active detector to the type requested.
        /// </summary>
        /// <param name="beam">The beam to set the detector, also indicating the quad to set the detector for.</param>
        /// <param name="detector">The detector to set.</param>
        /// <param name="quadIndex">The one-based index of the quad to use for imaging. Use 1 for electron, 2 for ion.</param>
        public void SetDetector(BeamType beam, Detector detector, int quadIndex)
        {
            this.ThrowIfNotValid(beam, quadIndex);
            this.ThrowIfDetectorNotSupported(beam, detector.DetType);

            var vbeam = this.GetBeam(beam, quadIndex);
            IDetectorType platformDetectorType;
            Rendario.XT.Instrument.gen.IDetector platformDetector;
            this.GetDetectorData(vbeam, detector.DetType, detector.Detectormode, out platformDetectorType, out platformDetector);

            // select Platform Detector instance only it's selectable (to avoid unnecessary exceptions).
            if (!platformDetector.IsSelectable)
            {
                var platformDetectorMode = GetSelectablePlatformDetectorMode(platformDetectorType);
                SetActivePlatformDetectorMode(platformDetectorType, platformDetectorMode);
                platformDetector = platformDetectorMode.ActiveDetector;
            }

            // Set Active Detector Type before attaching detector.
            // Setting the detector type should ensure Detector Mode switch, if needed.
            this.SetBeamActiveDetectorType(vbeam, platformDetectorType);

            // attach the detector to the image data source.
            // The data source will set the detector
            // active if no other detectors are attached. See Rendario.XT.Instrument.gen.ImageDataSource for more info.
            string activeDetectorSetName = vbeam.ActiveDetectorList.State;
            vbeam.Image.AttachDetector(activeDetectorSetName, platformDetector);
            //Additionally the detector shall be attached to the imaging image data sources coming via the channel
            vbeam.Image.AttachDetector(string.Format("{0}, SPI", activeDetectorSetName), platformDetector);
            vbeam.Image.AttachDetector(string.Format("{0}, !SPI", activeDetectorSetName), platformDetector);

            // Try setting detector-type-specific properties
            this.SetGenericDetectorProperties(platformDetector, detector);

            if (this.detectorTypeList.ContainsKey(detector.DetType))
            {
                this.detectorTypeList[detector.DetType].PropertyHandler(platformDetector, detector, true);
            }
        }

        /// <summary>
        /// Sets an imaging detector into a ViewServer imaging beam.
        /// Does not set the specific detector settings.
        /// </summary>
        /// <param name="beam">The beam to set the detector, also indicating the quad to set the detector for.</param>
        /// <param name="detector">The detector to set.</param>
        /// <param name="quadIndex">The one-based index of the quad to use for imaging. Use 1 for electron, 2 for ion.</param>
        public void SetDetectorWithoutSpecificProperties(BeamType beam, Detector detector, int quadIndex)
        {
            this.ThrowIfNotValid(beam, quadIndex);
            this.ThrowIfDetectorNotSupported(beam, detector.DetType);

            var vbeam = this.GetBeam(beam, quadIndex);
            IDetectorType platformDetectorType;
            Rendario.XT.Instrument.gen.IDetector platformDetector;
            this.GetDetectorData(vbeam, detector.DetType, detector.Detectormode, out platformDetectorType, out platformDetector);

            // Set Active Detector Type before attaching detector.
            // Setting the detector type should ensure Detector Mode switch, if needed.
            this.SetBeamActiveDetectorType(vbeam, platformDetectorType);

            // attach the detector to the image data source.
            // The data source will set the detector
            // active if no other detectors are attached. See Rendario.XT.Instrument.gen.ImageDataSource for more info.
            string activeDetectorSetName = vbeam.ActiveDetectorList.State;
            vbeam.Image.AttachDetector(activeDetectorSetName, platformDetector);
            //Additionally the detector shall be attached to the imaging image data sources coming via the channel
            vbeam.Image.AttachDetector(string.Format("{0}, SPI", activeDetectorSetName), platformDetector);
            vbeam.Image.AttachDetector(string.Format("{0}, !SPI", activeDetectorSetName), platformDetector);

            // Try setting detector-type-specific properties
            this.SetGenericDetectorProperties(platformDetector, detector);
        }

        /// <summary>
        /// Gets the currently active imaging detector from a ViewServer imaging beam.
        /// </summary>
        /// <param name="beam">The beam to get the active detector from.</param>
        /// <param name="detectorType">The type of detector to get.</param>
        /// <returns>The active detector.</returns>
        public Detector GetDetector(BeamType beam, DetectorType detectorType)
        {
            int quadIndex = this.GetDefaultQuadIndex(beam);
            return this.GetDetector(beam, detectorType, quadIndex);
        }

        /// <summary>
        /// Gets the currently active imaging detector from a ViewServer imaging beam.
        /// </summary>
        /// <param name="beam">The beam to get the active detector from.</param>
        /// <param name="detectorType">The type of detector to get.</param>
        /// <param name="quadIndex">The one-based index of the quad to use for imaging. Use 1 for electron, 2 for ion.</param>
        /// <returns>The active detector.</returns>
        public Detector GetDetector(BeamType beam, DetectorType detectorType, int quadIndex)
        {
            this.ThrowIfNotValid(beam, quadIndex);
            this.ThrowIfDetectorNotSupported(beam, detectorType);

            var detectorLists = GetBeam(beam, quadIndex).ActiveDetectorList;
            var platformDetectorTypeEnum = DetectorTypeHelper.GetPlatformDetectorType(detectorType);
            // Returns null when the type is absent from the active list, which the next line turns
            // into a NullReferenceException rather than a SAL exception.
            var activePlatformDetectorType = GetPlatformDetectorType(detectorLists, platformDetectorTypeEnum);
            var activePlatformDetector = activePlatformDetectorType.ActiveDetectorMode.ActiveDetector;
            var detector = GetGenericDetectorProperties(activePlatformDetector, detectorType,
                DetectorModeHelper.GetSALDetectorMode(activePlatformDetectorType.ActiveDetectorMode.DetectorMode));

            if (this.detectorTypeList.ContainsKey(detector.DetType))
            {
                return this.detectorTypeList[detector.DetType].PropertyHandler(activePlatformDetector, detector, false);
            }

            return detector;
        }

        private IDetectorMode GetSelectablePlatformDetectorMode(IDetectorType platformDetectorType)
        {
            var selectablePlatformDetectorMode =
                platformDetectorType
                    .DetectorModes.Cast<IDetectorMode>()
                    .FirstOrDefault(x => x.ActiveDetector.IsSelectable);

            if (selectablePlatformDetectorMode != null)
            {
                return selectablePlatformDetectorMode;
            }
            else
            {
                throw new Exception($"Detector of platform type '{platformDetectorType.DetectorType}' is not selectable.");
            }
        }

        /// <summary>
        /// Gets the currently active imaging detector from a ViewServer imaging beam.
        /// </summary>
        /// <param name="beam">The beam to get the active detector from.</param>
        /// <param name="quadIndex">The one-based index of the quad to use for imaging. Use 1 for electron, 2 for ion.</param>
        /// <returns>The active detector.</returns>
        public Detector GetAttachedDetector(BeamType beam, int quadIndex)
        {
            this.ThrowIfNotValid(beam, quadIndex);
            var vbeam = this.GetBeam(beam, quadIndex);

            var detectorLists = vbeam.ActiveDetectorList;
            // A null list returns null to the caller instead of throwing, unlike GetDetector.
            if (detectorLists == null)
            {
                return null;
            }
            var platformDetectorTypeEnum = detectorLists.ActiveDetectorType.DetectorType;
            var platformDetectorModeEnum = detectorLists.ActiveDetectorType.ActiveDetectorMode.DetectorMode;

            IDetectorType activePlatformDetectorType;
            Rendario.XT.Instrument.gen.IDetector activePlatformDetector;
            this.GetDetectorData(vbeam, platformDetectorTypeEnum, platformDetectorModeEnum, out activePlatformDetectorType,
                out activePlatformDetector);

            var detectorType = DetectorTypeHelper.GetSALDetectorType(platformDetectorTypeEnum);
            var modeType = DetectorModeHelper.GetSALDetectorMode(platformDetectorModeEnum);

            var detector = GetGenericDetectorProperties(activePlatformDetector, detectorType, modeType);

            if (this.detectorTypeList.ContainsKey(detector.DetType))
            {
                return this.detectorTypeList[detector.DetType].PropertyHandler(activePlatformDetector, detector, false);
            }

            return detector;
        }

        /// <summary>
        /// Gets the currently active imaging detector from a ViewServer imaging beam.
        /// </summary>
        /// <param name="beam">The beam to get the active detector from.</param>
        /// <returns>The active detector.</returns>
        public Detector GetAttachedDetector(BeamType beam)
        {
            this.ThrowIfBeamTypeIsNotValid(beam);
            return this.GetAttachedDetector(beam, this.GetDefaultQuadIndex(beam));
        }

        /// <summary>
        /// Get active platform imaging detector created in instantiation.
        /// Used with Quantitative TEM.
        /// </summary>
        /// <param name="beam">The beam.</param>
        /// <returns>The active platform detector.</returns>
        public Rendario.XT.Instrument.gen.IDetector GetAttachedPlatformDetector(BeamType beam)
        {
            this.ThrowIfBeamTypeIsNotValid(beam);
            int quadIndex = this.GetDefaultQuadIndex(beam);

            var vbeam = this.GetBeam(beam, quadIndex);
            var detectorLists = vbeam.ActiveDetectorList;

            if (detectorLists == null)
            {
                return null;
            }
            var platformDetectorTypeEnum = detectorLists.ActiveDetectorType.DetectorType;
            var platformDetectorModeEnum = detectorLists.ActiveDetectorType.ActiveDetectorMode.DetectorMode;

            IDetectorType activePlatformDetectorType;
            Rendario.XT.Instrument.gen.IDetector activePlatformDetector;
            this.GetDetectorData(vbeam, platformDetectorTypeEnum, platformDetectorModeEnum, out activePlatformDetectorType,
                out activePlatformDetector);

            return activePlatformDetector;
        }

        /// <summary>
        /// Gets the list of available imaging detectors on a ViewServer imaging beam, including settings.
        /// </summary>
        public IList<Detector> AvailableDetectors(BeamType beam)
        {
            return this.AvailableDetectors(beam, true);
        }

        private Detector CreateDetectorWithData(IBeam beam, IDetectorType platformDetectorType, DetectorType salDetectorType)
        {
            Detector detector = null;

            Rendario.XT.Instrument.gen.IDetector platformDetector = platformDetectorType.ActiveDetectorMode.ActiveDetector;

            // try to get detector-type-specific properties
            detector = this.GetGenericDetectorProperties(platformDetector, salDetectorType, DetectorModeHelper.GetSALDetectorMode(platformDetectorType.ActiveDetectorMode.DetectorMode));

            if (this.detectorTypeList.ContainsKey(salDetectorType))
            {
                this.detectorTypeList[salDetectorType].PropertyHandler(platformDetector, detector, false);
            }

            return detector;
        }

        /// <summary>
        /// Gets the list of available imaging detectors on a ViewServer imaging beam.
        /// </summary>
        /// <param name="beamType">The beam to get the detectors list from.</param>
        /// <param name="fillSettings">if 'true' factory settings are fetched from the platform live setting. If 'false' the created objects will not have any factory settings</param>
        /// <returns>This method returns a well defined list of detectors. If the detector object has an invalid state while trying to fetch the factory settings it will not appear in this list.</returns>
        public IList<Detector> AvailableDetectors(BeamType beamType, bool fillSettings)
        {
            this.ThrowIfBeamTypeIsNotValid(beamType);
            int quadIndex = this.GetDefaultQuadIndex(beamType);
            var beam = this.GetBeam(beamType, quadIndex);
            if (beam == null)
            {
                throw new InvalidOperationException(
                    $"Could not resolve beam for type [{beamType}] in quad [{quadIndex}]");
            }

            // Only the default quad is listed. Types that SAL does not map, or that have no
            // selectable detector in any mode, are left out. With fillSettings true, each entry
            // reads live values from the platform, and any throwing handler aborts the whole list.
            return new System.Collections.ObjectModel.ReadOnlyCollection<Detector>(
                beam.ActiveDetectorList.DetectorTypes.Cast<IDetectorType>()
                    .Where(
                        (platformDetectorType) =>
                            this.IsDetectorSupported(platformDetectorType.DetectorType)
                    )
                    .Where( // Filter out non-selectable detectors
                        (platformDetectorType) =>
                            IsAnyDetectorModeSelectable(platformDetectorType.DetectorModes))
                    .Select(
                        (platformDetectorType) =>
                           new
                           {
                               platformDetectorType,
                               salDetectorType = DetectorTypeHelper.GetSALDetectorType(platformDetectorType.DetectorType)
                           }
                     )
                    .Select(
                        vd =>
                            new
                            {
                                // Create detector
                                prototype = fillSettings ? this.CreateDetectorWithData(beam, vd.platformDetectorType, vd.salDetectorType) :
                                this.CreateDetectorPrototype(vd.salDetectorType)
                            }.prototype
                    ).ToList()
            );
        }

        private bool IsAnyDetectorModeSelectable(IDetectorModes detectorModes)
        {
            return
                detectorModes
                    .Cast<IDetectorMode>()
                    .Any(x => x.ActiveDetector.IsSelectable);
        }

        /// <summary>
        /// Gets the list of available imaging detector types on a ViewServer imaging beam.
        /// </summary>
        /// <param name="beam">The beam to get the available detector types from.</param>
        /// <returns></returns>
        public IList<DetectorType> AvailableDetectorTypes(BeamType beam)
        {
            this.ThrowIfBeamTypeIsNotValid(beam);
            var modeLists = this.GetModeLists(beam);
            // A type listed on several detector lists is reported once; the order follows HashSet
            // enumeration, not the platform.
            var i = new HashSet<DetectorType>();
            foreach (IDetectorList list in modeLists)
            {
                foreach (IDetectorType dt in list.DetectorTypes)
                {
                    if (this.IsDetectorSupported(dt.DetectorType))
                    {
                        var dttype = DetectorTypeHelper.GetSALDetectorType(dt.DetectorType);
                        if (!i.Contains(dttype))
                        {
                            i.Add(dttype);
                        }
                    }
                }
            }

            return new System.Collections.ObjectModel.ReadOnlyCollection<DetectorType>(i.ToList());
        }

        /// <summary>
        /// Gets the list of the available detector modes on a ViewServer imaging beam for a given type of detector.
        /// </summary>
        /// <param name="beam">The beam to get the detector modes on.</param>
        /// <param name="detectorType">The type of detector to get the modes for.</param>
        /// <returns>The available detector modes for the detector type on the given beam.</returns>
        public IList<DetectorMode> AvailableDetectorModes(BeamType beam, DetectorType detectorType)
        {
            this.ThrowIfBeamTypeIsNotValid(beam);
            return this.AvailableDetectorModes(beam, detectorType, this.GetDefaultQuadIndex(beam));
        }

        /// <summary>
        /// Gets the list of the available detector modes on a ViewServer imaging beam for a given type of detector.
        /// </summary>
        /// <param name="beam">The beam to get the detector modes on.</param>
        /// <param name="detectorType">The type of detector to get the modes for.</param>
        /// <param name="quadIndex">The one-based index of the quad to use for imaging. Use 1 for electron, 2 for ion.</param>
        /// <returns>The available detector modes for the detector type on the given beam.</returns>
        public IList<DetectorMode> AvailableDetectorModes(BeamType beam, DetectorType detectorType, int quadIndex)
        {
            this.ThrowIfNotValid(beam, quadIndex);
            var list = new List<DetectorMode>();
            var vbeam = this.GetBeam(beam, quadIndex);
            var platformDetectorTypeEnum = DetectorTypeHelper.GetPlatformDetectorType(detectorType);
            var activePlatformDetectorType = GetPlatformDetectorType(vbeam.ActiveDetectorList, platformDetectorTypeEnum);
            if (activePlatformDetectorType != null)
            {
                foreach (IDetectorMode mode in activePlatformDetectorType.DetectorModes)
                {
                    list.Add(DetectorModeHelper.GetSALDetectorMode(mode.DetectorMode));
                }
            }
            else
            {
                throw new SALException("Failed to find Detector Modes.");
            }
            return new System.Collections.ObjectModel.ReadOnlyCollection<DetectorMode>(list);
        }

        /// <summary>
        /// Get presets (like LUT,'voltage_matrix_preset', 'pressure_index')
        /// identified by the given search criteria.
        /// </summary>
        public Detector GetDetectorPresets(BeamType beamType, DetectorType detectorType, DetectorMode detectorMode, 
            RenderingMode renderingMode)
        {
            this.ThrowIfBeamTypeIsNotValid(beamType);
            var criteria = this.GetPresetSearchCriteria(detectorType, detectorMode, beamType, renderingMode);
            return GetDetectorPresets(criteria);
        }

        /// <summary>
        /// Get presets (like LUT, "voltage_matrix_preset", "pressure_index")
        /// identified by the given search criteria.
        /// </summary>
        public Detector GetDetectorPresets(BeamType beamType, DetectorType detectorType, DetectorMode detectorMode, 
            RenderingMode renderingMode, ElectronBeamLensMode lensMode)
        {
            this.ThrowIfBeamTypeIsNotValid(beamType);
            var criteria = new SearchCriteria(beamType, detectorType, detectorMode, renderingMode, lensMode);
            return GetDetectorPresets(criteria);
        }

        /// <summary>
        /// Set presets (like LUT,"voltage_matrix_preset", "pressure_index")
        /// identified by the given search criteria.
        /// </summary>
        public void SetDetectorPresets(Detector detector, BeamType beamType, RenderingMode renderingMode)
        {
            this.ThrowIfBeamTypeIsNotValid(beamType);
            var criteria = this.GetPresetSearchCriteria(detector.DetType, detector.Detectormode, beamType, renderingMode);
            SetDetectorPreset(detector, criteria);
        }

        /// <summary>
        /// Set presets (like LUT,"voltage_matrix_preset", "pressure_index")
        /// identified by the given search criteria.
        /// </summary>
        public void SetDetectorPresets(Detector detector, BeamType beamType, RenderingMode renderingMode, 
            ElectronBeamLensMode lensMode)
        {
            this.ThrowIfBeamTypeIsNotValid(beamType);
            // Unlike the overload above, this one uses the caller's lensMode for every beam type,
            // including non-electron beams.
            var criteria = new SearchCriteria(beamType, detector.DetType, detector.Detectormode, renderingMode, lensMode);
            SetDetectorPreset(detector, criteria);
        }

        /// <summary>
        /// Checks the availability of the beam type
        /// </summary>
        /// <returns></returns>
        public bool IsConfigured(BeamType beamType)
        {
            return beams.AvailableBeams.Contains(beamType);
        }

        /// <summary>
        /// The <seealso cref="IDualBeamDataSource"/> object for the <see cref="BeamType"/>.
        /// </summary>
        /// <param name="beam"><see cref="BeamType"/></param>
        /// <returns><seealso cref="IDualBeamDataSource"/></returns>
        public IDualBeamDataSource GetDualBeamDataSource(BeamType beam)
        {
            this.ThrowIfBeamTypeIsNotValid(beam);
            // Throws KeyNotFoundException when the data source map has fewer views than the beam's
            // default quad.
            return dataSourceMap[this.GetDefaultQuadIndex(beam)];
        }

        #endregion

        #region Internal implementation

        /// <summary>
        /// 
        /// </summary>
        /// <param name="det"></param>
        /// <param name="detector"></param>
        /// <param name="setOnPlatform"></param>
        /// <returns></returns>
        protected virtual Detector CdemDetectorProperties(Rendario.XT.Instrument.gen.IDetector det, Detector detector, bool setOnPlatform)
        {
            var cdem = (Rendario.XT.Instrument.gen.ICDEM)det;
            var cdetector = (DetectorCDEM)detector;
            // On the write path, only FULL mode pushes voltages, and each value is sent only when
            // the caller set it and the item is controllable. Other modes pass silently. The read
            // path does not check for null or selectability, so a wrong platform type fails there
            // in the cast or the call.
            if (setOnPlatform)
            {
                if (cdem != null && cdem.IsSelectable && cdetector != null)
                {
                    if (detector.Detectormode == DetectorMode.FULL)
                    {
                        ControlItemFloat biasVoltage;
                        cdem.BiasVoltage(out biasVoltage);
                        if (biasVoltage.IsControllable && (cdetector.Bais != null))
                        {
                            biasVoltage.SetTargetValue(cdetector.Bais.Value);
                        }
                        ControlItemFloat electronicGain;
                        cdem.ElectronicGain(out electronicGain);
                        if (electronicGain.IsControllable && (cdetector.ElectronicGain != null))
                        {
                            electronicGain.SetTargetValue(cdetector.ElectronicGain.Value);
                        }
                        ControlItemFloat gridVoltage;
                        cdem.GridVoltage(out gridVoltage);
                        if (gridVoltage.IsControllable && (cdetector.Grid != null))
                        {
                            gridVoltage.SetTargetValue(cdetector.Grid.Value);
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
                // On the read path, all three values are overwritten from the platform, without
                // checking whether each item is controllable.
                ControlItemFloat biasVoltage;
                cdem.BiasVoltage(out biasVoltage);
                cdetector.Bais = biasVoltage.Value;

                ControlItemFloat electronicGain;
                cdem.ElectronicGain(out electronicGain);
                cdetector.ElectronicGain = electronicGain.Value;

                ControlItemFloat gridVoltage;
                cdem.GridVoltage(out gridVoltage);
                cdetector.Grid = gridVoltage.Value;
            }
            return detector;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="det"></param>
        /// <param name="detector"></param>
        /// <param name="setOnPlatform"></param>
        /// <returns></returns>
        protected virtual Detector EtdDetectorProperties(Rendario.XT.Instrument.gen.IDetector det, Detector detector, bool setOnPlatform)
        {
            var etd = (Rendario.XT.Instrument.gen.ISED)det;
            var edetector = (DetectorETD)detector;
            if (setOnPlatform)
            {
                if (etd != null && etd.IsSelectable && edetector != null)
                {
                    if (detector.Detectormode == DetectorMode.FULL)
                    {
                        ControlItemFloat gridVoltage;
                        etd.GridVoltage(out gridVoltage);
                        if (gridVoltage.IsControllable && (edetector.GridVoltage != null))
                        {
                            gridVoltage.SetTargetValue(edetector.GridVoltage.Value);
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
                ControlItemFloat gridVoltage;
                etd.GridVoltage(out gridVoltage);
                edetector.GridVoltage = gridVoltage.Value;
            }

            return detector;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="det"></param>
        /// <param name="detector"></param>
        /// <param name="setOnPlatform"></param>
        /// <returns></returns>
        protected virtual Detector TldDetectorProperties(Rendario.XT.Instrument.gen.IDetector det, Detector detector, bool setOnPlatform)
        {
            var tld = (Rendario.XT.Instrument.gen.ITLD)det;
            var tdetector = (DetectorTLD)detector;
            if (setOnPlatform)
            {
                if (tld != null && tld.IsSelectable && tdetector != null)
                {
                    if (detector.Detectormode == DetectorMode.FULL)
                    {
                        // Mirror is checked before the control item is fetched, because
                        // MirrorVoltage may not exist on some TLDs; the other settings fetch their
                        // item first.
                        if (tdetector.Mirror != null)
                        {
                            ControlItemFloat mirror;
                            tld.MirrorVoltage(out mirror);
                            if (mirror.IsControllable)
                            {
                                mirror.SetTargetValue(tdetector.Mirror.Value);
                            }
                        }
                        ControlItemFloat suctionTubeVoltage;
                        tld.SuctionTubeVoltage(out suctionTubeVoltage);
                        if (suctionTubeVoltage.IsControllable && (tdetector.SuctionTubeVoltage != null))
                        {
                            suctionTubeVoltage.SetTargetValue(tdetector.SuctionTubeVoltage.Value);
                        }

                        // The filter parameters are instrument-wide object-model paths, not
                        // members of the tld object, so availability is checked on the parameter
                        // itself.
                        if (tdetector.EnableCustomFilter != null && pbEnableCustomFilter.IsAvailable)
                        {
                            pbEnableCustomFilter.ActualValue = (bool)tdetector.EnableCustomFilter;
                        }

                        if (tdetector.FilterDwellTime != null && pfFilterDwellTime.IsAvailable)
                        {
                            pfFilterDwellTime.ActualValue = (double)tdetector.FilterDwellTime;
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
                // TLD mirror is not a mandatory setting, therefore this block is separated.
                if (mirrorVoltageIsAvailableOnTLD)
                {
                    try
                    {
                        ControlItemFloat mirror;
                        tld.MirrorVoltage(out mirror);
                        tdetector.Mirror = mirror.Value;
                    }
                    catch (COMException ex)
                    {
                        if (ex.ErrorCode == ObjectDoesNotExistErrorCode)
                        {
                            mirrorVoltageIsAvailableOnTLD = false;
                        }
                        else { throw; }
                    }
                }

                ControlItemFloat suctionTubeVoltage;
                tld.SuctionTubeVoltage(out suctionTubeVoltage);
                tdetector.SuctionTubeVoltage = suctionTubeVoltage.Value;

                if (pbEnableCustomFilter.IsAvailable)
                {
                    tdetector.EnableCustomFilter = pbEnableCustomFilter.ActualValue;
                }
                if (pfFilterDwellTime.IsAvailable)
                {
                    tdetector.FilterDwellTime = pfFilterDwellTime.ActualValue;
                }
            }

            // This block runs on both the read path and the write path: even when only reading, a
            // non-null EnableSEFiltering on the passed detector activates or deactivates filtering
            // and pushes the energies. Each action runs only when the current IsActive state
            // differs.
            if (tdetector.EnableSEFiltering != null)
            {
                if (pbSEFilteringIsActive.IsAvailable)
                {
                    if ((bool)tdetector.EnableSEFiltering)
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
                if (cfSEFilteringMaximalEnergy.IsAvailable)
                {
                    if (tdetector.MaximalEnergy != null)
                    {
                        // BLOCKED makes the call wait until the target value is applied before the
                        // next setting is sent.
                        cfSEFilteringMaximalEnergy.SetTargetValue((double)tdetector.MaximalEnergy, CallType.BLOCKED);
                    }
                }
                if (cfSEFilteringMinimalEnergy.IsAvailable)
                {
                    if (tdetector.MinimalEnergy != null)
                    {
                        cfSEFilteringMinimalEnergy.SetTargetValue((double)tdetector.MinimalEnergy, CallType.BLOCKED);
                    }
                }
            }
            return detector;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="platformDetector"></param>
        /// <param name="detector"></param>
        /// <param name="setOnPlatform"></param>
        /// <returns></returns>
        protected virtual Detector STEM3DetectorProperties(Rendario.XT.Instrument.gen.IDetector platformDetector, Detector detector, bool setOnPlatform)
        {
            var stem3 = platformDetector as Rendario.XT.Instrument.gen.ISTEM3;
            var stem3Det = detector as DetectorSTEM3;

            // ThrowDetectorNotSupportedException always throws, so after this check stem3 and
            // stem3Det are non-null and selectable on both the read path and the write path.
            if (stem3 == null || !stem3.IsSelectable || stem3Det == null)
            {
                ThrowDetectorNotSupportedException(detector);
            }

            if (setOnPlatform)
            {
                // Segments is a comma-separated list of bool strings in platform order. Empty
                // entries and entries beyond the platform count leave those segments untouched.
                // Convert.ToBoolean throws on any text other than "True" or "False", in any letter
                // case.
                var segments = stem3Det.Segments.Split(',');
                for (var i = 0; i < stem3.Segments.Count; i++)
                {
                    if (i < segments.Length && !string.IsNullOrEmpty(segments[i]))
                    {
                        stem3.Segments[i + 1].Enabled = System.Convert.ToBoolean(segments[i]);
                    }
                }
            }
            else
            {
                var sb = new System.Text.StringBuilder();
                // The platform segment collection is one-based, hence 1..Count here and i + 1 in
                // the write loop above. The output is the comma-joined form that the write path
                // parses.
                for (var i = 1; i <= stem3.Segments.Count; i++)
                {
                    if (sb.Length > 0)
                    {
                        sb.Append(',');
                    }
                    sb.Append(stem3.Segments[i].Enabled ? bool.TrueString : bool.FalseString);
                }
                stem3Det.Segments = sb.ToString();
            }

            return detector;
        }

        /// <summary>
        /// This handler is shared between different detector types in STEM 3 family.
        /// This should be split later, once the detectors in the platform are splitted.
        /// </summary>
        /// <param name="platformdetector"></param>
        /// <param name="detector"></param>
        /// <param name="setOnPlatform"></param>
        /// <returns></returns>
        protected virtual Detector Stem3FamilyDetectorProperties(Rendario.XT.Instrument.gen.IDetector platformdetector, Detector detector, bool setOnPlatform)
        {
            var stem3Platform = platformdetector as Rendario.XT.Instrument.gen.ISTEM3;
            var stem3BaseDetector = detector as DetectorSTEMFamilyBase;
            if (stem3Platform == null || !stem3Platform.IsSelectable || stem3BaseDetector == null)
            {
                ThrowDetectorNotSupportedException(detector);
            }

            // The Stem3 family platform detector is expected to have 11 segments
            // (5 annular + 6 angular).
            if (stem3Platform.Segments.Count != 11)
            {
                throw new SALException($"The Stem3 family detector is expected to have 11 segments, but it has {stem3Platform.Segments.Count}.");
            }

            if (setOnPlatform)
            {
                bool isStem3Plus = stem3BaseDetector is DetectorSTEM3Plus;
                bool isAnnularDetector = detector.Detectormode == DetectorMode.FULL || detector.Detectormode == DetectorMode.ANNULAR16BIT;
                bool isStem3PlusAnnularDetector = detector.Detectormode == DetectorMode.IR || detector.Detectormode == DetectorMode.BF;

                // In the segment views (FULL or ANNULAR16BIT)
                // (STEM3 or STEM4 detectors) or for Stem3Plus detector in IR or BF modes,
                // align the angular detectors' commands to the annular detector:
                if (isAnnularDetector || (isStem3Plus && isStem3PlusAnnularDetector))
                {
                    // Copy the annular detector enabled state into the subsequent
                    // angular segments to mimic the quadrant detector:
                    for (var i = 0; i < 5; i++)
                    {
                        stem3Platform.Segments[i + 1].Enabled = stem3BaseDetector.AnnularSegments[i].Enable;
                        // Polarity is written only for enabled segments, so a disabled segment
                        // keeps whatever polarity the platform already had.
                        if (stem3BaseDetector.AnnularSegments[i].Enable)
                        {
                            stem3Platform.Segments[i + 1].Polarity = stem3BaseDetector.AnnularSegments[i].Polarity.Equals(Polarity.POSITIVE) ?
                                Rendario.XT.Instrument.gen.enPolarity.POSITIVE : Rendario.XT.Instrument.gen.enPolarity.NEGATIVE;
                        }
                    }

                    // Enable matching angular segments:
                    for (var i = 5; i < 11; i++)
                    {
                        stem3Platform.Segments[i + 1].Enabled = stem3BaseDetector.AnnularSegments[5].Enable;
                        if (stem3BaseDetector.AnnularSegments[5].Enable)
                        {
                            stem3Platform.Segments[i + 1].Polarity = stem3BaseDetector.AnnularSegments[5].Polarity.Equals(Polarity.POSITIVE) ?
                                Rendario.XT.Instrument.gen.enPolarity.POSITIVE : Rendario.XT.Instrument.gen.enPolarity.NEGATIVE;
                        }
                    }
                }

                // In the quadrant only view (ANGULAR)
                // for STEM3, STEM4 or STEM3Plus detectors, disable annular
                // segment and only use the angular segments:
                if (detector.Detectormode == DetectorMode.ANGULAR)
                {
                    // In ANGULAR mode the annular platform segments 1-5 are always turned off,
                    // whatever the detector object holds for them.
                    for (var i = 0; i < 5; i++)
                    {
                        stem3Platform.Segments[i + 1].Enabled = false;
                    }

                    // Angular index i maps to AngularSegments[i - 5], so AngularSegments must hold
                    // at least six items; platform segment i + 1 runs from 6 to 11.
                    for (var i = 5; i < 11; i++)
                    {
                        var previewDetectorIndex = i - 5; // To convert detector index into preview detector index (+1 = downsampled index).
                        stem3Platform.Segments[i + 1].Enabled = stem3BaseDetector.AngularSegments[previewDetectorIndex].Enable;
                        if (stem3BaseDetector.AngularSegments[previewDetectorIndex].Enable)
                        {
                            stem3Platform.Segments[i + 1].Polarity = stem3BaseDetector.AngularSegments[previewDetectorIndex].Polarity.Equals(Polarity.POSITIVE) ?
                                Rendario.XT.Instrument.gen.enPolarity.POSITIVE : Rendario.XT.Instrument.gen.enPolarity.NEGATIVE;
                        }
                    }
                }
            }
            else
            {
                stem3BaseDetector.AnnularSegments.Clear();
                stem3BaseDetector.AngularSegments.Clear();

                // Read the annular detector segment data by averaging the angular
                // detector options, if an angular segment with
                // different polarity or different state is detected, it is set
                // to 'disable', which indicates INVALID mode.
                bool enable = true;
                int positive = 0;
                int negative = 0;
                Segment tempSegment;
                // Segments are read with a one-based indexer, so i + 1 maps loop index 0..10 onto
                // segments 1..11; indexes 0-4 become the five annular entries and 5-10 the six
                // angular entries.
                for (var i = 0; i < stem3Platform.Segments.Count; i++)
                {
                    tempSegment = new Segment();
                    tempSegment.Enable = stem3Platform.Segments[i + 1].Enabled;
                    tempSegment.Polarity = stem3Platform.Segments[i + 1].Polarity.Equals(Rendario.XT.Instrument.gen.enPolarity.POSITIVE) ? Polarity.POSITIVE : Polarity.NEGATIVE;

                    if (i < 5) // Annular Detector group
                    {
                        stem3BaseDetector.AnnularSegments.Add(tempSegment);
                    }
                    else // Angular Detector Group
                    {
                        stem3BaseDetector.AngularSegments.Add(tempSegment);
                        if (!tempSegment.Enable) // Average the individual segment enabled states.
                        {
                            enable = false;
                        }
                        if (tempSegment.Polarity == Polarity.POSITIVE) // Average the individual segment polarity
                        {
                            ++positive;
                        }
                        else
                        {
                            ++negative;
                        }
                    }
                }

                // A sixth annular entry is built from the six angular segments: it is enabled only
                // if all of them are enabled and share one polarity. For example, 6 enabled with 4
                // positive and 2 negative gives a disabled entry, and 6 enabled and all negative
                // gives an enabled NEGATIVE entry.
                tempSegment = new Segment();
                if (!enable || (positive > 0 && negative > 0))
                {
                    tempSegment.Enable = false;
                }
                else
                {
                    tempSegment.Enable = true;
                    tempSegment.Polarity = positive > 0 ? Polarity.POSITIVE : Polarity.NEGATIVE;
                }
                stem3BaseDetector.AnnularSegments.Add(tempSegment);
            }

            return detector;
        }

        /// <summary>
        /// A null list throws, but a list without the requested type returns null, and callers
        /// handle that null in different ways.
        /// </summary>
        private static IDetectorType GetPlatformDetectorType(IDetectorList activePlatformDetectors, Rendario.XT.Instrument.gen.enDetectorType platformDetectorTypeEnum)
        {
            if (activePlatformDetectors == null)
            {
                throw new SALException("IDetectorList count is zero.");
            }
            foreach (IDetectorType activePlatformDetectorType in activePlatformDetectors.DetectorTypes)
            {
                if (activePlatformDetectorType.DetectorType.Equals(platformDetectorTypeEnum))
                {
                    return activePlatformDetectorType;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first detector whose platform type matches, or null when none does.
        /// </summary>
        private static Rendario.XT.Instrument.gen.IDetector GetActualDetectorObject(IDetectors2 detectors, Rendario.XT.Instrument.gen.enDetectorType type)
        {
            foreach (Rendario.XT.Instrument.gen.IDetector detector in detectors)
            {
                if (detector.Type == type)
                {
                    return detector;
                }
            }
            return null;
        }

        /// <summary>
        /// Gets the ViewServer imaging beam that corresponds to the <see cref="BeamType"/>.
        /// </summary>
        /// <param name="beam">The beam type.</param>
        /// <param name="quadIndex">The one-based index of the quad to use for imaging. Use 1 for electron, 2 for ion.</param>
        /// <returns>The beam object.</returns>
        protected virtual IBeam GetBeam(BeamType beam, int quadIndex)
        {
            BeamHandler bh;
            try
            {
                bh = beamMap[beam];
            }
            catch (KeyNotFoundException e)
            {
                throw new SALImagingException(string.Format("Imaging beam of type {0} is not supported.", beam), e);
            }
            // Throws KeyNotFoundException when quadIndex has no data source. dataSourceMap holds
            // one entry per view, numbered from 1 in enumeration order, so quad 4 exists only when
            // there are at least four views.
            return bh(dataSourceMap[quadIndex]);
        }

        /// <summary>
        /// Gets the ViewServer imaging beam that corresponds to the <see cref="BeamType"/> using the default quad index.
        /// </summary>
        /// <param name="beam">The beam.</param>
        /// <returns>The beam object.</returns>
        protected virtual IBeam GetBeam(BeamType beam)
        {
            return this.GetBeam(beam, this.GetDefaultQuadIndex(beam));
        }

        /// <summary>
        /// Converts SAL type and mode to platform enums, so both overloads share one lookup.
        /// </summary>
        private void GetDetectorData(IBeam beam, Rendario.Applications.SAL.DetectorType detectorType, Rendario.Applications.SAL.DetectorMode detectorMode, out IDetectorType platformDetectorType, out Rendario.XT.Instrument.gen.IDetector platformDetector)
        {
            var platformDetectorTypeEnum = DetectorTypeHelper.GetPlatformDetectorType(detectorType);
            var platformDetectorModeEnum = DetectorModeHelper.GetPlatformDetectorMode(detectorMode);
            GetDetectorData(beam, platformDetectorTypeEnum, platformDetectorModeEnum, out platformDetectorType, out platformDetector);
        }

        private void GetDetectorData(IBeam beam,
            Rendario.XT.Instrument.gen.enDetectorType platformDetectorTypeEnum,
            Rendario.XT.Instrument.gen.enDetectorMode platformDetectorModeEnum,
            out IDetectorType platformDetectorType, out Rendario.XT.Instrument.gen.IDetector platformDetector)
        {
            platformDetector = null;
            platformDetectorType = GetPlatformDetectorType(beam.ActiveDetectorList, platformDetectorTypeEnum);

            // When the type is not on the active list, both outputs stay null and nothing throws;
            // later callers fail when they use the detector.
            if (platformDetectorType != null)
            {
                // ACTIVE means use the type's current mode as it is; any other mode is searched
                // for and switched to, which changes the instrument state as a side effect of this
                // lookup.
                if (platformDetectorModeEnum == Rendario.XT.Instrument.gen.enDetectorMode.ACTIVE)
                {
                    var detectors = platformDetectorType.ActiveDetectorMode.Detectors;
                    platformDetector = GetActualDetectorObject(detectors, platformDetectorTypeEnum);
                }
                else
                {
                    var detectorModes = platformDetectorType.DetectorModes;
                    bool modeSupported = false;
                    foreach (IDetectorMode detectorMode in detectorModes)
                    {
                        if (detectorMode.DetectorMode == platformDetectorModeEnum)
                        {
                            var detectors = detectorMode.Detectors;
                            platformDetector = GetActualDetectorObject(detectors, platformDetectorTypeEnum);
                            if (platformDetector != null)
                            {
                                modeSupported = true;
                                if (platformDetectorType.ActiveDetectorMode.DetectorMode != detectorMode.DetectorMode)
                                {
                                    // switch the detector mode within the active platform detector type
                                    // on selectable platform detectors.
                                    SetActivePlatformDetectorMode(platformDetectorType, detectorMode);
                                }
                                break;
                            }
                        }
                    }
                    // A mode is counted as supported only when it holds a detector of the same
                    // platform type; otherwise this always throws SALException.
                    if (!modeSupported)
                    {
                        ThrowDetectorModeNotSupportedException(platformDetectorTypeEnum, platformDetectorModeEnum);
                    }
                }
            }
        }

        /// <summary>
        /// Gets the detector properties. sets up the generic properties (detectormode, Gain, offset...)
        /// </summary>
        /// <param name="platformDetector">Actual platform detector.</param>
        /// <param name="detectorType">The detector type.</param>
        /// <param name="detectorMode">The detector mode.</param>
        private Detector GetGenericDetectorProperties(Rendario.XT.Instrument.gen.IDetector platformDetector, DetectorType detectorType,
            DetectorMode detectorMode)
        {

            // A null or non-selectable platform detector always throws NotSupportedException
            // before a prototype is built.
            if (platformDetector == null || !platformDetector.IsSelectable)
            {
                ThrowDetectorNotSupportedException(detectorType);
            }

            Detector detector = this.CreateDetectorPrototype(detectorType);
            GetOffsetGain(platformDetector, detector);
            detector.Detectormode = detectorMode;
            
            return detector;
        }

        /// <summary>
        /// sets up the generic properties (detectormode, Gain, offset...) on a platform detector
        /// </summary>
        private void SetGenericDetectorProperties(Rendario.XT.Instrument.gen.IDetector platformDetector, Detector detector)
        {
            // SetDetector has already replaced a non-selectable detector, so this throws mainly in
            // SetDetectorWithoutSpecificProperties.
            if (platformDetector == null || !platformDetector.IsSelectable)
            {
                ThrowDetectorNotSupportedException(detector);
            }
            SetOffsetGain(platformDetector, detector);
        }

        private static void SetOffsetGain(Rendario.XT.Instrument.gen.IDetector platformDetector, Detector detector)
        {
            // STAGE gain is never written, but STAGE offset still is when set.
            if (detector.Gain != null && (detector.DetType != DetectorType.STAGE))
            {
                // scale the detector logical range to the server values
                double minGain;
                double maxGain;
                platformDetector.Gain.GetLogicalLimits(out minGain, out maxGain);
                // The application keeps gain as 0-100 of the logical range; for example, 25 with
                // limits 0..2 gives 0.5.
                var value = ScaleRangeToServer(detector.Gain.Value, maxGain, minGain);
                platformDetector.Gain.Value = value;
            }
            if (detector.Offset != null)
            {
                // scale the detector logical range to the server values
                double minOffset;
                double maxOffset;
                platformDetector.Offset.GetLogicalLimits(out minOffset, out maxOffset);
                var value = ScaleRangeToServer(detector.Offset.Value, maxOffset, minOffset);
                platformDetector.Offset.Value = value;
            }
        }

        private static void GetOffsetGain(Rendario.XT.Instrument.gen.IDetector platformDetector, Detector detector)
        {
            // Fixed-type detectors leave Gain and Offset null.
            if (detector.DetType == DetectorType.VFSED
                || detector.DetType == DetectorType.VFBSED)
            {
                // Don't read the gain/offset parameters for fixed type detectors.
                return;
            }

            // Both CCD checks must fail to read: a CCD platform type or an NML_CCD SAL type skips
            // gain and offset.
            if (platformDetector.Type != Rendario.XT.Instrument.gen.enDetectorType.CCD
                && (detector.DetType != DetectorType.NML_CCD))
            {
                if ((detector.DetType != DetectorType.STAGE) && (detector.DetType != DetectorType.MICA))
                {
                    double minGain;
                    double maxGain;
                    platformDetector.Gain.GetLogicalLimits(out minGain, out maxGain);
                    detector.Gain = ScaleRangeToApplication(platformDetector.Gain.Value, maxGain, minGain);
                }
                try
                {
                    // VCSED detectors do not have offset settings on platform.
                    if (detector.DetType != DetectorType.VCSED)
                    {
                        double minOffset;
                        double maxOffset;
                        platformDetector.Offset.GetLogicalLimits(out minOffset, out maxOffset);
                        detector.Offset = ScaleRangeToApplication(platformDetector.Offset.Value, maxOffset, minOffset);
                    }
                }
                catch (NotImplementedException) { }
                catch (COMException e)
                {
                    // Luckily it throws only unknown interface method exceptions or NotImplemented method exceptions.
                    // These are ignored because the offset cannot be set for some detectors (BSED TSED).
                    if (e.ErrorCode != DetectorManagerBase.E_UNEXPECTED && e.ErrorCode != DetectorManagerBase.E_NOTIMPL)
                    {
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// Scales a value in the given range to a value in the 0-100 range.
        /// </summary>
        /// <param name="value">The value to scale.</param>
        /// <param name="max">The max value of the range to scale from.</param>
        /// <param name="min">The min value of the range to scale from.</param>
        /// <returns>The value scaled to 0-100.</returns>
        protected static double ScaleRangeToApplication(double value, double max, double min)
        {
            // Maps the logical range onto 0-100; for example, 0.5 in 0..2 gives 25. Equal limits
            // divide by zero and give NaN or infinity, with no exception.
            return (((value - min) / (max - min)) * 100.0d);
        }

        /// <summary>
        /// Scales a value in the 0-100 range to a value in the given range.
        /// </summary>
        /// <param name="value">The value to scale.</param>
        /// <param name="max">The max value of the range to scale into.</param>
        /// <param name="min">The min value of the range to scale into.</param>
        /// <returns>The value scaled to the given range.</returns>
        protected static double ScaleRangeToServer(double value, double max, double min)
        {
            // Inverse of ScaleRangeToApplication: 25 with limits 0..2 gives 0.5. Values outside
            // 0-100 are not clamped.
            return (((max - min) * value) / 100.0d) + min;
        }

        /// <summary>
        /// Throws <see cref="NotSupportedException"/> exception and adds detector type name
        /// to the exception message.
        /// </summary>
        /// <param name="detector">The detector</param>
        /// <param name="innerEx"></param>
        protected static void ThrowDetectorNotSupportedException(Detector detector, Exception innerEx)
        {
            ThrowDetectorNotSupportedException(detector.DetType, innerEx);
        }

        /// <summary>
        /// Throws <see cref="NotSupportedException"/> exception and adds detector type name
        /// to the exception message.
        /// </summary>
        /// <param name="detector">The detector</param>
        protected static void ThrowDetectorNotSupportedException(Detector detector)
        {
            ThrowDetectorNotSupportedException(detector.DetType);
        }

        /// <summary>
        /// Throws <see cref="NotSupportedException"/> exception and adds detector type name
        /// to the exception message.
        /// </summary>
        protected static void ThrowDetectorNotSupportedException(DetectorType detectorType)
        {
            DetectorManagerBase.ThrowDetectorNotSupportedException(detectorType, null);
        }

        /// <summary>
        /// Throws <see cref="NotSupportedException"/> exception and adds detector type name
        /// to the exception message.
        /// </summary>
        protected static void ThrowDetectorNotSupportedException(DetectorType detectorType, Exception innerEx)
        {
            throw new NotSupportedException(string.Format("Detector of type '{0}' is not yet supported.", detectorType), innerEx);
        }

        private static void ThrowDetectorModeNotSupportedException(Rendario.XT.Instrument.gen.enDetectorType dt, Rendario.XT.Instrument.gen.enDetectorMode dtm)
        {
            DetectorManagerBase.ThrowDetectorModeNotSupportedException(DetectorTypeHelper.GetSALDetectorType(dt), DetectorModeHelper.GetSALDetectorMode(dtm));
        }

        private static void ThrowDetectorModeNotSupportedException(DetectorType dt, DetectorMode dtm)
        {
            throw new SALException(string.Format("Detector mode '{0}' can't be set on for Detector '{1}'.", dtm, dt));
        }

        /// <summary>
        /// Throws <see cref="NotSupportedException"/> exception and adds the beam type name (ion/electron/optical)
        /// to the exception message.
        /// </summary>
        /// <param name="beam">The beam type</param>
        protected static void ThrowBeamNotSupportedException(BeamType beam)
        {
            throw new SALException(string.Format("Beam type '{0}' is currently not supported.", beam));
        }

        /// <summary>
        /// Returns search criteria for LensMode, DetectorType, DetecorMode, BeamName
        /// and RenderingMode.
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="det"></param>
        /// <param name="bt"></param>
        /// <param name="rm"></param>
        /// <returns></returns>
        private SearchCriteria GetPresetSearchCriteria(Rendario.Applications.SAL.DetectorType dt, Rendario.Applications.SAL.DetectorMode det,
            Rendario.Common.Metadata.BeamType bt, Rendario.Applications.SAL.RenderingMode rm)
        {
            SearchCriteria criteria;
            // Only electron presets are keyed by lens mode, so an ion preset lookup never depends
            // on the electron optics.
            if (bt == BeamType.ELECTRON)
            {
                var mode = this.beams.ElectronBeam.LensModeControl.LensMode;
                criteria = new SearchCriteria(bt, dt, det, rm, mode);
            }
            else
            {
                criteria = new SearchCriteria(bt, dt, det, rm);
            }
            return criteria;
        }

        private DetectorPresetItem SearchForPreset(SearchCriteria criteria)
        {
            // search a preset matching for the criteria from the preset list.
            foreach (DetectorPresetItem item in this.presetList)
            {
                if (item.Criteria.IsEqual(criteria))
                {
                    return item;
                }
            }

            // if we arrive here there is no preset matching for the criteria -> create a preset for the criteria
            string omString = criteria.GetOMString();
            // The constructor never returns null, so the check below cannot fire; an unsupported
            // preset surfaces later, when OMDetector is used.
            OMDetectorPreset preset = new OMDetectorPreset(this.sessionInfo, omString);
            if (preset == null)
            {
                throw new SALImagingException(string.Format("Detector preset item is not supported by the microscope. Criteria: {0}", criteria));
            }

            // after we have the new OMDetectorPreset object add this to the preset list:
            DetectorPresetItem newitem = new DetectorPresetItem(criteria, preset);
            this.presetList.Add(newitem);

            return newitem;
        }

        /// <summary>
        /// Returns detector presets that correspond to the included  <see cref="DetectorType"/>, <see cref="BeamType"/>, 
        /// <see cref="DetectorMode"/>, <see cref="RenderingMode"/> and LensMode <see cref="Optics.lensMode"/>.
        /// Wrapper for IDetectorPreset methods.
        /// </summary>
        /// <param name="criteria"></param>
        /// <returns></returns>
        private Detector GetDetectorPresets(SearchCriteria criteria)
        {
            SalLogger.Log(string.Format("GetDetectorPresets - Criteria {0}", criteria));

            // The prototype is filled from the preset's detector object, not the live one, so the
            // returned gain and offset reflect the stored preset.
            OMDetectorPreset preset = SearchForPreset(criteria).Preset;

            // create an empty detector object
            Detector detector = this.CreateDetectorPrototype(criteria.detectorType);

            // set the known properties of the detector
            GetOffsetGain(preset.OMDetector, detector);
            detector.Detectormode = criteria.detectorMode;

            return detector;
        }

        private void SetDetectorPreset(Detector detector, SearchCriteria criteria)
        {
            SalLogger.Log(string.Format("SetDetectorPresets - Criteria {0}", criteria));

            // Writes into the preset's detector object only; the live detector is unchanged until
            // the preset is applied.
            SetOffsetGain(SearchForPreset(criteria).Preset.OMDetector, detector);
        }

        /// <summary>
        /// Returns the one-based quad index for given beam type.
        /// </summary>
        /// <param name="beam">Beam for which the corresponding quad index is retrieved</param>
        /// <returns>One-based quad index</returns>
        protected int GetDefaultQuadIndex(BeamType beam)
        {
            try
            {
                return QuadIndexMap[beam];
            }
            catch (KeyNotFoundException e)
            {
                throw new SALImagingException(string.Format("Data source for beam {0} is not supported.", beam), e);
            }
        }

        /// <summary>
        /// Create new Detector object of type depending on the detector mode
        /// </summary>
        /// <param name="detectorType"></param>
        /// <returns></returns>
        private Detector CreateDetectorPrototype(DetectorType detectorType)
        {
            Detector detector = null;

            try
            {
                // try to get detector-type-specific type
                if (detectorTypeList.ContainsKey(detectorType))
                {
                    // The class type must have a public parameterless constructor; it is trusted
                    // to set its own DetType and Name, which only the fallback branch sets
                    // explicitly.
                    detector = (Detector)Activator.CreateInstance(detectorTypeList[detectorType].ClassType);
                }
                else
                {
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

        private bool IsDetectorSupported(Rendario.XT.Instrument.gen.enDetectorType detectorTypePlatform)
        {
            bool result = false;
            if (DetectorTypeHelper.IsPlatformTypeSupported(detectorTypePlatform))
            {
                result = true;
            }
            else
            {
                // for logging purposes
                SalLogger.Log(string.Format("Platform detector type {0} is not supported by SAL. SAL needs to be updated.", detectorTypePlatform));
            }

            return result;
        }

        /// <summary>
        /// Sets the active beam in the dual beam data source.
        /// </summary>
        /// <param name="beam">The beam to set.</param>
        protected void SetDataSourceActiveBeam(BeamType beam)
        {
            this.SetDataSourceActiveBeam(beam, this.GetDefaultQuadIndex(beam));
        }

        /// <summary>
        /// Sets the active beam in the dual beam data source.
        /// </summary>
        /// <param name="beam">The beam to set.</param>
        /// <param name="quadIndex">The one-based index of the quad to use for imaging. Use 1 for electron, 2 for ion.</param>
        protected void SetDataSourceActiveBeam(BeamType beam, int quadIndex)
        {
            ThrowIfQuadOutOfRange(quadIndex);
            var dataSource = this.dataSourceMap[quadIndex];
            // Uses beamMap directly, so an unmapped beam throws KeyNotFoundException here instead
            // of the SALImagingException that GetBeam gives.
            this.SetDataSourceActiveBeam(dataSource, this.beamMap[beam](dataSource));
        }

        /// <summary>
        /// Gets the available detector modes for the given beam on the configured quad.
        /// </summary>
        /// <param name="beam">The beam to get the modes for.</param>
        /// <returns>The detector type modes available for the given beam.</returns>
        private IDetectorLists GetModeLists(BeamType beam)
        {
            return this.GetModeLists(beam, this.GetDefaultQuadIndex(beam));
        }

        /// <summary>
        /// Gets the available detector modes for the given beam on the given quad.
        /// </summary>
        /// <param name="beam">The beam to get the modes for.</param>
        /// <param name="quadIndex">The one-based index of the quad to use for imaging. Use 1 for electron, 2 for ion.</param>
        /// <returns>The detector type modes available for the given beam.</returns>
        protected virtual IDetectorLists GetModeLists(BeamType beam, int quadIndex)
        {
            return this.GetBeam(beam, quadIndex).DetectorLists;
        }

        #region Throw helpers

        /// <summary>
        /// The quad is checked before the beam, so a bad quad index is reported even when the beam
        /// type is also invalid.
        /// </summary>
        private void ThrowIfNotValid(BeamType beamType, int quadIndex)
        {
            ThrowIfQuadOutOfRange(quadIndex);
            this.ThrowIfBeamTypeIsNotValid(beamType);
        }

        private void ThrowIfBeamTypeIsNotValid(BeamType beamType)
        {
            ThrowIfBeamNotSupported(beamType);
            this.ThrowIfBeamNotAvailable(beamType);
        }

        private static void ThrowIfBeamNotSupported(BeamType beamType)
        {
            // Only ELECTRON, ION and FIB pass; OPTICAL is rejected here even though the beam map
            // and quad map include it.
            if (beamType != BeamType.ELECTRON && beamType != BeamType.ION && beamType != BeamType.FIB)
            {
                throw new NotSupportedException(string.Format("BeamType [{0}] not supported by DetectorManager", beamType));
            }
        }

        /// <summary>
        /// Availability comes from the SAL beams service, which InitializeBeamMap also uses, so an
        /// available beam normally has a handler.
        /// </summary>
        private void ThrowIfBeamNotAvailable(BeamType beamType)
        {
            if (!this.beams.AvailableBeams.Contains(beamType))
            {
                throw new Rendario.Applications.SAL.Exceptions.BeamNotAvailableException(beamType);
            }
        }

        private static void ThrowIfQuadOutOfRange(int quadIndex)
        {
            // The range 1-4 matches QuadIndexMap, but a quad is usable only if the view server
            // exposed that many views.
            if (quadIndex < 1 || quadIndex > 4)
            {
                throw new ArgumentException(string.Format("Quad index must range from 1 to 4. " +
                    "Actual value was {0}.", quadIndex));
            }
        }

        private void ThrowIfDetectorNotSupported(BeamType beamType, DetectorType detectorType)
        {
            // NML_CCD skips the availability check. Other types build the full unfilled detector
            // list on every validated call, which queries the platform each time.
            if (detectorType != DetectorType.NML_CCD)
            {
                var availableDetectors = this.AvailableDetectors(beamType, false);
                if (!availableDetectors.Any(availableDetector => availableDetector.DetType == detectorType))
                {
                    ThrowDetectorNotSupportedException(detectorType);
                }
            }
        }
        #endregion

        #endregion

        #region Contained types

        /// <summary>
        /// Defines a delegate that obtains the specific beam instance to configure detectors on from a
        /// dual beam data source. A beam handler will generally be implemented as a lambda expression.
        /// </summary>
        /// <param name="dataSource">The source for instance to obtain beam objects for detector configuration.</param>
        /// <returns>The beam object that should be used to configure detectors for a particular image beam type.</returns>
        protected delegate IBeam BeamHandler(IDualBeamDataSource dataSource);


        /// <summary>
        /// Defines a delegate that obtains a <seealso cref="Detector"/> objects for a
        /// <see cref="DetectorType"/>.
        /// </summary>
        /// <param name="platformDetector"><see cref="Rendario.XT.Instrument.gen.IDetector"/>.</param>
        /// <returns>The <seealso cref="Detector"/> that should be used to configure specific detector values.</returns>
        protected delegate Detector DetectorSpecificPropertiesHandler(
            Rendario.XT.Instrument.gen.IDetector platformDetector, Detector detector, bool setOnPlatform);

        /// <summary>
        /// Groups Detector class type and specific properties handler.
        /// </summary>
        protected struct DetectorSpecifics
        {
            /// <summary>
            /// The handler is an open delegate bound to this instance's virtual methods, so
            /// overrides in derived classes are the ones called.
            /// </summary>
            private readonly Type detectorClassType;
            private readonly DetectorSpecificPropertiesHandler propertyHandler;

            /// <summary>
            /// Return the class type for the detector.
            /// </summary>
            public Type ClassType { get { return this.detectorClassType; } }

            /// <summary>
            /// Gets the specific properties handler for the detector.
            /// </summary>
            public DetectorSpecificPropertiesHandler PropertyHandler { get { return this.propertyHandler; } }

            /// <summary>
            /// Initializes the <see cref="DetectorSpecifics"/> structure with detector class type and detectorspecific properties handler.
            /// </summary>
            /// <param name="detectorClassType"></param>
            /// <param name="propertyHandler"></param>
            public DetectorSpecifics(Type detectorClassType, DetectorSpecificPropertiesHandler propertyHandler)
            {
                this.detectorClassType = detectorClassType;
                this.propertyHandler = propertyHandler;
            }
        }

        #endregion
    }
}
