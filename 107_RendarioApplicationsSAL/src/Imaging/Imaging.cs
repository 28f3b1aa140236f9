using System;
using System.Collections.Generic;
using System.Linq;
using AdornedImageStream;
using Common.AdornedImage;
using Common.ImageProcessing;
using Rendario.Applications.SAL.Beams;
using Rendario.Applications.SAL.Exceptions;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Metadata;
using Rendario.Common.Quantities;
using Rendario.Imaging;
using RIPL;
using DetectorType = Rendario.Applications.SAL.DetectorType;
using Metadata = Rendario.Common.Metadata;

namespace Rendario.Applications.SAL.Imaging
{
    /// <summary>  
    /// Implementation of an adorned image stream acquisition for the offline version of the SAL.
    /// </summary>  
    internal class ImageAcquisitionAdornedImageStreamSource : IAdornedImageStreamAcquisition, IImageMetaDataProvider
    {

        /// <summary>
        /// Fixed at construction; it picks which default image data source serves every
        /// acquisition.
        /// </summary>
        private readonly BeamType beamType;
        private IMicroscope microscope;

        /// <summary>
        /// Resolves the default source again on every call, so each acquisition uses whatever
        /// source is current for this beam.
        /// </summary>
        internal IAdornedBitmapSourceAcquisition CreateIAdornedBitmapSourceAcquisition()
        {
            // The field is overwritten on every call and is only assigned here.
            microscope = Microscope.GetMicroscopeInterface();
            return microscope.Imaging.ImageDataSourceManager.GetDefaultImageDataSource(this.beamType).AdornedBitmapSourceAcquisition;
        }
        /// <summary>  
        /// The class constructor.
        /// </summary>
        public ImageAcquisitionAdornedImageStreamSource(Metadata.BeamType beam)
        {
            this.beamType = beam;
        }


        #region IAdornedImageStreamAcquisition

        public global::Common.Imaging.IAdornedImageStream AcquireImage(ImageGrabSettings grabSettings)
        {
            // The cast assumes the acquisition returns an AdornedBitmapSource and throws
            // InvalidCastException if it returns any other type.
            return ((AdornedBitmapSource)CreateIAdornedBitmapSourceAcquisition().AcquireImage(grabSettings)).ToAdornedImageStream();
        }

        public Metadata.Interfaces.Quantified.IMetadataQuantified AcquireImage(ImageGrabSettingsFile grabSettings)
        {
            return CreateIAdornedBitmapSourceAcquisition().AcquireImage(grabSettings);
        }

        /// <summary>  
        /// Validate the grab settings.
        /// </summary>  
        /// <param name="grabSettings"> grab settings to validate. </param>  
        public IList<IValidationError> ValidateGrabSettings(ImageGrabSettings grabSettings)
        {
            // Validate the image grab settings.
            return DataSimulation.ValidateGrabSettings(grabSettings);
        }

        /// <summary>
        /// Relies on the same cast as the grab overload and fails the same way.
        /// </summary>
        public global::Common.Imaging.IAdornedImageStream GetImage(ImageGetSettings getImageSettings)
        {
            return ((AdornedBitmapSource)CreateIAdornedBitmapSourceAcquisition().GetImage(getImageSettings)).ToAdornedImageStream();
        }

        public Memento GetCurrentImageContext()
        {
            // Always returns the simulation's default context, whatever was last acquired.
            return DataSimulation.GetDefaultMemento();
        }

        public string GetCurrentImageContextAsIni()
        {
            // Fixed context text taken from a resource.
            return Resource.MementoAsStringForINI;
        }

        public Metadata.Interfaces.Quantified.IMetadataQuantified GetCurrentImageContextAsMetadata()
        {
            // Each call makes a new core with a fresh Guid, so two calls never return the same
            // identity.
            return new Metadata.MetadataQuantified(new Metadata.CoreQuantified(Guid.NewGuid(), new byte[3], string.Empty, string.Empty));
        }
        #endregion IAdornedBitmapSourceAcquisition

        #region Private Helpers
        private void ThrowIfGrabSettingsInvalid(ImageGrabSettings grabSettings)
        {
            // Validate the image grab settings.
            IList<IValidationError> errors = this.ValidateGrabSettings(grabSettings);
            // Any single validation error rejects the whole grab, and every message is joined into
            // one exception text.
            if (errors.Count > 0)
            {
                throw new SALImagingException("Image grab settings are invalid:" + Environment.NewLine + errors.ConcatErrorMessages());
            }
        }

        #endregion
    }

    /// <summary> Object Model object with set of parameters describing the current state of the Gain/Offset table. </summary>
    internal class OMObjectGainOffsetTable : ObjectModelObject
    {
        /// <summary>
        /// Auto-property with no setter or initializer, so it always returns false.
        /// </summary>
        public override bool IsAvailable { get; }

        /// <summary> Creates new instance of the OMObjectGainOffsetTable class. </summary>
        /// <param name="sessionInfo"> Glorified constant data which is only needed for on-machine SAL. </param>
        /// <param name="gainOffsetTableObjectName"> Used in the log. Use DefaultGainOffsetTableName for default value. </param>
        public OMObjectGainOffsetTable(ISessionInformation sessionInfo, string gainOffsetTableObjectName)
            : base(sessionInfo, gainOffsetTableObjectName)
        {
        }
    }
}
namespace Rendario.Applications.SAL.Imaging
{
    /// <summary>
    /// Responsible for managing all detector related activities.
    /// </summary>
    [Serializable]
    public class DetectorManager : DetectorManagerBase
    {
        /// <summary>
        /// Constructs the DetectorManager with all configured Detectors.
        /// </summary>
        /// <param name="configuration">The SAL configuration.</param>
        /// <param name="sessionInfo">Information about the SAL session.</param>
        /// <param name="beams">The beams.</param>
        public DetectorManager(ISALConfiguration configuration, ISessionInformation sessionInfo, IBeams beams)
            : base(configuration, sessionInfo, beams)
        {
        }
    }

    /// <summary>
    /// Implementation of a Detector Manager base supporting connection with Model Objects to obtain additional Quad/Mix Controlled Parameters.
    /// </summary>
    [Serializable]
    public abstract class DetectorManagerBase : IDetectorManager
    {

        #region Constructor

        /// <summary>
        /// Constructs the DetectorManager with all configured Detectors.
        /// </summary>
        /// <param name="configuration">The SAL configuration.</param>
        /// <param name="sessionInfo">Information about the SAL session.</param>
        /// <param name="beams">The beams.</param>
        protected DetectorManagerBase(ISALConfiguration configuration, ISessionInformation sessionInfo, IBeams beams)
        {
            this.beams = beams;
            this.sessionInfo = sessionInfo;

            // Only these three beams are seeded; the fourth beam in the quad map never gets a
            // detector table here.
            PopulateCurrentDetector(BeamType.ElectronBeam);
            PopulateCurrentDetector(BeamType.IonBeam);
            PopulateCurrentDetector(BeamType.ScanningProbeBeam);
        }

        /// <summary>
        /// Fills all four quads with the first configured detector, so reading any quad of a seeded
        /// beam works before anything is attached.
        /// </summary>
        private void PopulateCurrentDetector(BeamType beamType)
        {
            // An unavailable beam is skipped before the detector list is built, since building it
            // throws through its beam check.
            if (!beams.AvailableBeams.Contains(beamType))
            {
                return;
            }
            var detectors = AvailableDetectors(beamType);
            // A beam gets no table when no detectors are configured, and later reads or writes for
            // it throw KeyNotFoundException.
            if (beams.AvailableBeams.Contains(beamType) && detectors.Count > 0)
            {
                this.currentDetector[beamType] = new System.Collections.Generic.Dictionary<int, Detector>();
                this.currentDetector[beamType][1] = detectors[0];
                this.currentDetector[beamType][2] = detectors[0];
                this.currentDetector[beamType][3] = detectors[0];
                this.currentDetector[beamType][4] = detectors[0];
            }
        }
        #endregion Constructor

        #region IDetectorManager

        /// <summary>
        /// Attach a detector by BeamType first available of matching Detector type and Quad 1
        /// </summary>
        public void AttachDetector(BeamType beam, DetectorType detectorType)
        {
            this.ThrowExceptionsForBeamType(beam);
            this.ThrowIfDetectorNotSupported(beam, detectorType);

            // Targets the beam's default quad from the quad map, for example quad 2 for the ion
            // beam.
            AttachDetector(beam, detectorType, QuadIndexMap[beam]);
        }

        /// <summary>
        /// Attach a detector to a QuadIndex given a BeamType and the first available Detector of the given type.
        /// </summary>
        public void AttachDetector(BeamType beam, DetectorType detectorType, int quadIndex)
        {
            // The quad range is checked before the beam.
            this.ThrowExceptions(beam, quadIndex);
            this.ThrowIfDetectorNotSupported(beam, detectorType);

            // Takes the first configured detector of the requested type; the support check above
            // ensures one exists.
            var detector = this.AvailableDetectors(beam).FirstOrDefault(detector1 => detector1.DetType == detectorType);

            this.SetDetector(beam, detector, quadIndex);
        }

        /// <summary>
        /// Prepare Detector for mixing.
        /// </summary>
        public void AttachDetectorConfiguration(BeamType beam, MixSettings mixSettings)
        {
            // Mixing needs at least two detectors, so zero or one is refused.
            if (mixSettings.DetectorSettings.Count <= 1)
            {
                throw new ArgumentException(string.Format("{0} detector was passed for mixing. Two or more detectors are required.", mixSettings.DetectorSettings.Count));
            }

            // For all quads there is no single quad index to range-check, so only the beam is
            // validated.
            if (mixSettings.QuadIndex == MixQuadIndex.AllQuads)
            {
                ThrowExceptionsForBeamType(beam);
            }
            else
            {
                // Casts the enum to its number, which must fall in 1 to 4.
                ThrowExceptions(beam, (int)mixSettings.QuadIndex);
            }

            // Only validates; no detector is attached and nothing is stored.
            foreach (var det in mixSettings.DetectorSettings)
            {
                ThrowIfDetectorNotSupported(beam, det.Detector.DetType);
            }
        }
        /// <summary>
        /// Set the detector to be used for the given beam type
        /// </summary>
        /// <param name="beam">The beam type.</param>
        /// <param name="detector">The detector to attach for grabbing from the given beam.</param>
        public void SetDetector(BeamType beam, Detector detector)
        {
            ThrowExceptionsForBeamType(beam);
            ThrowIfDetectorNotSupported(beam, detector.DetType);
            SetDetector(beam, detector, QuadIndexMap[beam]);
        }

        /// <summary>
        /// Sets the detector for the given Quad.
        /// </summary>
        /// <param name="quadIndex">The Quad used for image acquisition.</param>
        /// <param name="detector">The detector to attach for grabbing from the given quad/beam.</param>
        /// <param name="beam">BeamType of beam used for grab.</param>
        public void SetDetector(BeamType beam, Detector detector, int quadIndex)
        {
            ThrowExceptions(beam, quadIndex);
            ThrowIfDetectorNotSupported(beam, detector.DetType);

            // Replaces any detector already attached to that quad.
            currentDetector[beam][quadIndex] = detector;
        }

        /// <summary>
        /// Sets the detector for the given beam type to the proceeding quad without applying 
        /// any detector specific properties.
        /// </summary>
        public void SetDetectorWithoutSpecificProperties(BeamType beam, Detector detector, int quadIndex)
        {
            // Offline there are no detector-specific properties to skip, so this does the same as
            // SetDetector.
            ThrowExceptions(beam, quadIndex);
            ThrowIfDetectorNotSupported(beam, detector.DetType);

            currentDetector[beam][quadIndex] = detector;
        }

        /// <summary>
        /// Get the detector for the given beam type
        /// </summary>
        /// <param name="beam">The beam type.</param>
        /// <param name="detectorType">The type of detector to get.</param>
        /// <returns> Detector: Detector for the given beam.</returns>
        public Detector GetDetector(BeamType beam, DetectorType detectorType)
        {
            // Checked against the quad map, which also holds the fourth beam. That beam then fails
            // the stricter beam check in the overload with NotSupportedException.
            if (!QuadIndexMap.ContainsKey(beam))
            {
                throw new SALImagingException(String.Format("Data source for beam {0} is not supported.", beam));
            }

            return GetDetector(beam, detectorType, QuadIndexMap[beam]);
        }

        /// <summary>
        /// Gets the attached detector for the quad from the given beam.
        /// </summary>
        /// <param name="beam">The beam to grab an image from, it needs to contain the given quad index.</param>
        /// <param name="detectorType">The desired detector for the image grab.</param>
        /// <param name="quadIndex">The Quad to correspond the gain offset setting with. This is typically the front beam
        /// quad used in a grab from the given beam.</param>>
        /// <returns>Detector: Detector Acquiring the source beam.</returns>
        public Detector GetDetector(BeamType beam, DetectorType detectorType, int quadIndex)
        {
            ThrowExceptions(beam, quadIndex);
            ThrowIfDetectorNotSupported(beam, detectorType);

            // Returns a newly built detector of the requested type, not the one attached to the
            // quad, so the quad index only takes part in validation.
            var attachedDetector = this.AvailableDetectors(beam).FirstOrDefault(d => d.DetType == detectorType);

            return attachedDetector;
        }

        /// <summary>
        /// Get the detector attached for a Quad for a given beam.
        /// </summary>
        /// <param name="beamType">This is the beam type used for grabbing media.</param>
        /// <param name="quadIndex">The quad index from the beam for the detector.</param>
        /// <returns>The Detector Object</returns>
        public Detector GetAttachedDetector(BeamType beamType, int quadIndex)
        {
            ThrowExceptions(beamType, quadIndex);

            // Throws KeyNotFoundException when the beam had no detectors at construction.
            return currentDetector[beamType][quadIndex];
        }

        /// <summary>
        /// Attempts to get the minimum and maximum gain and offset values.
        /// </summary>
        /// <param name="detector">Detector.</param>
        /// <param name="minGain">Minimum gain value.</param>
        /// <param name="maxGain">Maximum gain value.</param>
        /// <param name="minOffset">Minimum offset value.</param>
        /// <param name="maxOffset">Maximum offset value.</param>
        /// <returns>If values are successfully returned the value true will be returned; otherwise, false.</returns>
        public bool TryGetGainOffsetLimits(Detector detector, out double minGain,
            out double maxGain, out double minOffset, out double maxOffset)
        {
            // Offline there are no limits: every output is zero and the call always reports
            // failure.
            minGain = maxGain = minOffset = maxOffset = 0.0;
            return false;
        }


        /// <summary>
        /// Attempt to get the gain and offset from the given contrast and brightness.
        /// </summary>
        /// <param name="detector">Detector.</param>
        /// <param name="contrast">Contrast value.</param>
        /// <param name="brightness">Brightness value.</param>
        /// <param name="gain">Gain value.</param>
        /// <param name="offset">Offset value.</param>
        /// <returns>If value is successfully returned the value true will be returned; otherwise, false.</returns>
        public bool TryGetGainOffset(Detector detector, Percent contrast, Percent brightness,
            out double gain, out double offset)
        {
            // No conversion exists offline, so both outputs are zero and the call reports failure.
            gain = offset = 0.0;
            return false;
        }

        /// <summary>
        /// Attempt to get the contrast and brightness from the given gain and offset.
        /// </summary>
        /// <param name="detector">Detector.</param>
        /// <param name="gain">Gain value.</param>
        /// <param name="offset">Offset value.</param>
        /// <param name="contrast">Contrast value.</param>
        /// <param name="brightness">Brightness value.</param>
        /// <returns>If value is successfully returned the value true will be returned; otherwise, false.</returns>
        public bool TryGetContrastBrightness(Detector detector, double gain, double offset,
            out Percent contrast, out Percent brightness)
        {
            // Percent is a type, so the outputs must be built explicitly before returning.
            contrast = new Percent(0.0);
            brightness = new Percent(0.0);
            return false;
        }

        /// <summary>
        /// Attempts to get the contrast and brightness from the pathological recovery table for the given spot and voltage.
        /// </summary>
        /// <param name="detector">Detector.</param>
        /// <param name="spot">Spot value.</param>
        /// <param name="voltage">Voltage value</param>
        /// <param name="contrast">Contrast value</param>
        /// <param name="brightness">Brightness value</param>
        /// <returns>If value is successfully returned the value true will be returned; otherwise, false.</returns>
        public bool TryGetPathologicalRecoveryTable(Detector detector, double spot, Voltage voltage,
            out Percent contrast, out Percent brightness)
        {
            // There is no recovery table offline, so both outputs are zero percent and the call
            // reports failure.
            contrast = new Percent(0.0);
            brightness = new Percent(0.0);
            return false;
        }
        #endregion IDetectorManager

        #region IDetectorManager extension/mapping to quad
        /// <summary>
        /// Map the detector attached to a BeamType to a default 'QuadIndex' - 1 for ElectronBeam, 
        /// 2 for IonBeam, 3 for ScanningProbeBeam.
        /// </summary>
        protected Dictionary<BeamType, int> QuadIndexMap
        {
            // Built lazily on first use; the map holds four beams, although the beam check accepts
            // only three.
            get
            {
                if (fullQuadIndexMap == null)
                {
                    fullQuadIndexMap = new Dictionary<BeamType, int>();
                    fullQuadIndexMap.Add(BeamType.ElectronBeam, 1);
                    fullQuadIndexMap.Add(BeamType.IonBeam, 2);
                    fullQuadIndexMap.Add(BeamType.ScanningProbeBeam, 3);
                    fullQuadIndexMap.Add(BeamType.AFM, 4);
                }
                return fullQuadIndexMap;
            }
        }

        /// <summary>
        /// Returns the detector on the beam's default quad, for example quad 1 for the electron
        /// beam.
        /// </summary>
        public Detector GetAttachedDetector(BeamType beam)
        {
            ThrowExceptionsForBeamType(beam);

            return GetAttachedDetector(beam, QuadIndexMap[beam]);
        }

        /// <summary>
        /// Builds a fresh list from the offline configuration on every call. The beam only gates
        /// access, so every available beam gets the same detectors, each with zero gain and offset.
        /// </summary>
        public IList<Detector> AvailableDetectors(BeamType beam)
        {
            ThrowExceptionsForBeamType(beam);

            List<Detector> availableDetectors = new List<Detector>();

            // Repeated types in the configuration give repeated detectors here.
            foreach (var detType in Rendario.Applications.SAL.Infrastructure.OffLineSalConfigurationSingleton.GetConfiguration().Detectors)
            {
                Detector detector = new Detector
                {
                    DetType = detType,
                    Name = detType.ToString(),
                    Gain = 0.0,
                    Offset = 0.0
                };
                availableDetectors.Add(detector);
            }
            return availableDetectors;
        }

        /// <summary>
        /// Removes duplicate types, unlike AvailableDetectors.
        /// </summary>
        public IList<DetectorType> AvailableDetectorTypes(BeamType beam)
        {
            ThrowExceptionsForBeamType(beam);

            OffLineSalConfiguration configuration = OffLineSalConfigurationSingleton.GetConfiguration();

            HashSet<DetectorType> detectorNames = new HashSet<DetectorType>();

            // The contains check is redundant, because HashSet.Add already ignores duplicates.
            foreach (var detectorType in configuration.Detectors)
            {
                if (!detectorNames.Contains(detectorType))
                    detectorNames.Add(detectorType);
            }

            // HashSet ordering is not guaranteed, so callers should not rely on configuration
            // order.
            return new System.Collections.ObjectModel.ReadOnlyCollection<DetectorType>(detectorNames.ToList());
        }

        /// <summary>
        /// Method to get all suitable detector modes for specified beam and detector type. 
        /// </summary>
        /// <param name="beam">Type of the beam</param>
        /// <param name="detectorType">Type of the detector</param>
        /// <returns>All suitable detector modes in the given beam and detector combination</returns>
        public IList<DetectorMode> AvailableDetectorModes(BeamType beam, DetectorType detectorType)
        {
            ThrowExceptionsForBeamType(beam);

            // The mode query always goes to quad 1, whatever the beam's default quad.
            return AvailableDetectorModes(beam, detectorType, 1);
        }

        public IList<DetectorMode> AvailableDetectorModes(BeamType beam, DetectorType detectorType, int quadIndex)
        {
            ThrowExceptions(beam, quadIndex);

            // Every beam, type and quad gives the single Dark mode.
            return new List<DetectorMode>() { DetectorMode.Dark };
        }

        /// <summary>
        /// Gets the detector presets; returns the detector attached to the electron beam.
        /// </summary>
        /// <param name="beamType"> Set the detector appropriately.</param>
        /// <param name="detectorType">Type of the detector</param>
        /// <param name="detectorMode">Detector Mode</param>
        /// <param name="renderingMode">Type of rendering</param>
        public Detector GetDetectorPresets(BeamType beamType, DetectorType detectorType, 
            DetectorMode detectorMode, RenderingMode renderingMode)
        {
            ThrowExceptionsForBeamType(beamType);

            // The requested beam is only validated. The result is always the electron beam's
            // attached detector, and it throws if the electron beam is not available.
            var detector = this.GetAttachedDetector(BeamType.ElectronBeam);

            return detector;
        }

        public Detector GetDetectorPresets(BeamType beamType, DetectorType detectorType, 
            DetectorMode detectorMode, RenderingMode renderingMode, ElectronBeamLensMode lensMode)
        {
            ThrowExceptionsForBeamType(beamType);

            var detector = this.GetAttachedDetector(BeamType.ElectronBeam);

            return detector;
        }

        /// <summary>
        /// Stores the detector into presets based off the reverse lookup.
        /// 
        /// Method doesn't do anything as the reverse look up has to take into 
        /// account the TV rate.
        /// </summary>
        /// <param name="detector">the detector object to save into the preset table</param>
        /// <param name="beamType">the beam that it is associated with</param>
        /// <param name="renderingMode">whether its live or continuous.</param>
        public void SetDetectorPresets(Detector detector, BeamType beamType, RenderingMode renderingMode)
        {
            // Nothing is stored; only the beam is validated.
            ThrowExceptionsForBeamType(beamType);
        }

        /// <summary>
        /// Stores nothing; only validates the beam type.
        /// </summary>
        public void SetDetectorPresets(Detector detector, BeamType beamType, 
            RenderingMode renderingMode, ElectronBeamLensMode lensMode)
        {
            ThrowExceptionsForBeamType(beamType);
        }

        public bool IsConfigured(BeamType beamType)
        {
            // Unlike the throwing checks, this accepts any beam type, including ones the manager
            // does not support.
            return this.beams.AvailableBeams.Contains(beamType);
        }


        /// <summary>
        /// Gets the logical gain limits, which are not available offline; returns NaN limits.
        /// </summary>
        public Limits<double> GetGainLogicalLimits(Detector detector)
        {
            // NaN on both ends means no limit is known; any comparison against it is false.
            return new Limits<double>(double.NaN, double.NaN);
        }

        /// <summary>
        /// Gets the logical offset limits, which are not available offline; returns NaN limits.
        /// </summary>
        public Limits<double> GetOffsetLogicalLimits(Detector detector)
        {
            return new Limits<double>(double.NaN, double.NaN);
        }
        #endregion IDetectorManager extension/mapping to quad

        #region Private Fields
        private readonly IBeams beams;

        private readonly ISessionInformation sessionInfo;

        /// <summary>
        /// Not read or assigned in the code shown; the lazy QuadIndexMap uses the fullQuadIndexMap
        /// field.
        /// </summary>
        protected Dictionary<BeamType, int> quadIndexMap;

        private Dictionary<BeamType, int> fullQuadIndexMap;
        /// <summary>
        /// Beam to quad index (1 to 4) to detector. It is seeded in the constructor and changed
        /// only by the SetDetector methods.
        /// </summary>
        private readonly Dictionary<BeamType, Dictionary<int, Detector>> currentDetector = new Dictionary<BeamType, Dictionary<int, Detector>>();

        protected struct DetectorSpecifics
        {
            private readonly Type detectorClassType;
            private readonly DetectorSpecificPropertiesHandler propertyHandler;

            public Type ClassType
            {
                get { return detectorClassType; }
            }

            public DetectorSpecificPropertiesHandler PropertyHandler
            {
                get { return propertyHandler; }
            }

            public DetectorSpecifics(Type detectorClassType, DetectorSpecificPropertiesHandler propertyHandler)
            {
                this.detectorClassType = detectorClassType;
                this.propertyHandler = propertyHandler;
            }
        }

        protected delegate Detector DetectorSpecificPropertiesHandler(IDetector platformDetector, Detector detector,
            bool setOnPlatform);
        protected Dictionary<DetectorType, DetectorSpecifics> detectorTypeList;


        #endregion

        #region Private Helper Functions
        /// <summary>
        /// Quad range first, then the beam, so a bad quad is reported before an unsupported beam.
        /// </summary>
        private void ThrowExceptions(BeamType beamType, int quadIndex)
        {
            ThrowIfQuadOutOfRange(quadIndex);
            ThrowExceptionsForBeamType(beamType);
        }

        private void ThrowExceptionsForBeamType(BeamType beamType)
        {
            ThrowIfBeamNotSupported(beamType);
            ThrowIfBeamNotAvailable(beamType);
        }

        private static void ThrowIfBeamNotSupported(BeamType beamType)
        {
            // The fourth beam in the quad map is rejected here, even though it has a quad index.
            if (beamType != BeamType.ElectronBeam && beamType != BeamType.IonBeam && beamType != BeamType.ScanningProbeBeam)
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
            // Quads are numbered from 1; zero is out of range.
            if (quadIndex < 1 || quadIndex > 4)
            {
                throw new ArgumentException(string.Format("Quad index must range from 1 to 4. Actual value was {0}.",
                    quadIndex));
            }
        }

        private void ThrowIfDetectorNotSupported(BeamType beamType, DetectorType detectorType)
        {
            // Calling AvailableDetectors here checks the beam again and builds the detector list
            // again on every call.
            if (!this.AvailableDetectors(beamType).Any(availableDetector => availableDetector.DetType == detectorType))
            {
                ThrowDetectorNotSupportedException(detectorType);
            }
        }

        protected static void ThrowDetectorNotSupportedException(Detector detector, Exception innerEx)
        {
            ThrowDetectorNotSupportedException(detector.DetType, innerEx);
        }

        protected static void ThrowDetectorNotSupportedException(Detector detector)
        {
            ThrowDetectorNotSupportedException(detector.DetType);
        }

        protected static void ThrowDetectorNotSupportedException(DetectorType detectorType)
        {
            ThrowDetectorNotSupportedException(detectorType, null);
        }

        /// <summary>
        /// Every overload ends here, so all of them throw NotSupportedException; the inner
        /// exception may be null.
        /// </summary>
        protected static void ThrowDetectorNotSupportedException(DetectorType detectorType, Exception innerEx)
        {
            throw new NotSupportedException(string.Format("Detector of type '{0}' is not yet supported.", detectorType),
                innerEx);
        }
        #endregion
    }
}
