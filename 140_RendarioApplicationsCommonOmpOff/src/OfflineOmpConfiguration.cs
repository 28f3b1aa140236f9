/*
 * XML-serializable settings for an offline instrument, covering product identity, initial optics
 * and vacuum state, available cameras and detectors, aperture lists, FEG flashing behaviour,
 * optional hardware flags and stage options. Load deserializes a file into a new instance, and
 * Save writes the current values back. XmlSerializer constructs the object before reading, so the
 * property initializers act as defaults and only elements present in the file overwrite them.
 * Properties without an initializer start at their type's default value.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Omp.Interface.Types;

namespace Rendario.Applications.Common.Omp.Offline
{
    public class OfflineOmpConfiguration
    {
        /// <summary>
        /// Stays null unless the file sets it, and XmlSerializer leaves a null string out of the
        /// saved file.
        /// </summary>
        [XmlElement]
        public string InitialCurrentCamera { get; set; }
        
        [XmlElement]
        public MicroscopeType ProductFamily { get; set; } = MicroscopeType.Talos;

        [XmlElement]
        public string ProductName { get; set; } = "Fake_Talos";

        [XmlElement]
        public SystemType SystemType { get; set; } = SystemType.Tecnai;

        [XmlElement]
        public double ColumnPressure { get; set; }

        [XmlElement]
        public IlluminationMode InitialIlluminationMode { get; set; } = IlluminationMode.TEM;

        [XmlElement]
        public VacuumStatus InitialOfflineInstrumentVacuumStatus { get; set; } = VacuumStatus.Ready;

        [XmlElement]
        public ValveState InitialOfflineInstrumentValveState { get; set; } = ValveState.Open;

        [XmlElement]
        public uint InitialMagnificationIndex { get; set; } = 1;

        /// <summary>
        /// Empty by default, so an instance with no camera entries lists none. An array read from
        /// the file replaces the default instead of being appended to it.
        /// </summary>
        [XmlArray]
        public string[] AvailableCameras { get; set; } = new string[] { };

        [XmlArray]
        public string[] AvailableStemDetectors { get; set; } = new string[] { };

        [XmlElement]
        public InstrumentMode InitialInstrumentMode{ get; set; }

        [XmlElement]
        public MagnificationSeries InitialMagnificationSeries { get; set; }

        [XmlElement]
        public CondenserLensSystem CondenserLensSystem { get; set; }

        /// <summary>
        /// The defaults are 50 for stage moves and 5000 for airlock state changes, both in
        /// milliseconds as named.
        /// </summary>
        [XmlElement]
        public int StageMoveTimeoutInMs { get; set; } = 50;

        [XmlElement]
        public int AirlockTMPStateChangeTimeoutInMs { get; set; } = 5000;

        [XmlElement]
        public bool StemAvailable { get; set; } = true;

        /// <summary>
        /// A list given in the file replaces the whole default, so C1Apertures holds exactly the
        /// values given.
        /// </summary>
        [XmlArray]
        public double[] C1Apertures { get; set; } = new double[] { 30, 50, 70, 2000 };

        [XmlArray]
        public double[] C2Apertures { get; set; } = new double[] { 10, 50, 100, 150 };

        [XmlArray]
        public double[] ObjApertures { get; set; } = new double[] { 10, 20, 30, 40, 50, 60, 70, 80, 90, 100 };

        [XmlArray]
        public double[] SaApertures { get; set; } = new double[] { 10, 40, 200, 800 };

        [XmlElement]
        public SourceType SourceType { get; set; } = SourceType.FEG;

        [XmlElement]
        public FegFlashingConfigType AdvicedFegFlashing { get; set; } = FegFlashingConfigType.Random;

        /// <summary>
        /// The defaults are 60, 30 and 15 seconds. Because these are uint, a negative value in the
        /// file makes deserialization fail.
        /// </summary>
        [XmlElement]
        public uint FegFlashingIntervalInSeconds { get; set; } = 60;

        [XmlElement]
        public uint HighTemperatureFegFlashingTimeoutInSeconds { get; set; } = 30;

        [XmlElement]
        public uint LowTemperatureFegFlashingTimeoutInSeconds { get; set; } = 15;

        /// <summary>
        /// These flags have no initializer, so they start false both for a new instance and when
        /// the file omits them.
        /// </summary>
        [XmlElement]
        public bool FegFlashingSupported { get; set; }

        [XmlElement]
        public bool HighTempFlashingFails { get; set; }

        [XmlElement]
        public bool HighTempFlashingThrows { get; set; }

        [XmlElement]
        public bool LowTempFlashingFails { get; set; }

        [XmlElement]
        public bool LowTempFlashingThrows { get; set; }

        [XmlElement]
        public EnergyFilterType EnergyFilterType { get; set; } = EnergyFilterType.No;

        [XmlElement]
        public FegType TipType { get; set; } = FegType.X_FEG;
        
        [XmlElement]
        public MonochromatorState MonochromatorState { get; set; } = MonochromatorState.OnInEvenlyOffdisp;
        
        [XmlElement]
        public bool ShowInstrumentSettingsForm { get; set; }

        [XmlElement]
        public bool FakeImagesAddNoise { get; set; } = false;

        [XmlElement]
        public bool FakeImagesAddBlurr { get; set; } = false;

        [XmlElement]
        public bool AutoloaderAvailable { get; set; } = true;

        [XmlElement]
        public bool MonochromatorAvailable { get; set; }

        [XmlElement]
        public bool PhasePlateAvailable { get; set; }

        [XmlElement]
        public bool SampleLoaderAvailable { get; set; }

        [XmlElement]
        public bool VibrationManagerAvailable { get; set; }

        /// <summary>
        /// HighVoltage, TiltAxisOrientation and the other uninitialized numeric settings start at
        /// 0.
        /// </summary>
        [XmlElement]
        public double HighVoltage { get; set; }

		[XmlElement]
		public bool IsFringeFreeIlluminationModeAvailable { get; set; }

		[XmlElement]
		public bool IsXLModeAvailable { get; set; }

        [XmlElement]
        public Interface.Types.StageType StageType { get; set; }

        [XmlElement]
        public double TiltAxisOrientation { get; set; }

        [XmlElement]
        public bool EnableFakeTiltAxisOrientation { get; set; }

        /// <summary>
        /// Load the omp offline configuration from the given file.
        /// </summary>
        /// <returns>The loaded <see cref="OfflineOmpConfiguration"/> instance.</returns>
        public static OfflineOmpConfiguration Load(string fileName)
        {
            var serializer = new XmlSerializer(typeof(OfflineOmpConfiguration));
            // A document containing a DTD raises an error that Deserialize reports as
            // InvalidOperationException, and no external resources are resolved.
            var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
            // A missing file throws from the StreamReader before any parsing starts.
            using (var sw = new StreamReader(fileName))
            using (var reader = XmlReader.Create(sw, settings))
                return (OfflineOmpConfiguration)serializer.Deserialize(reader);
        }

        /// <summary>
        /// Save the omp offline configuration.
        /// </summary>
        public void Save(string fileName)
        {
            // Serializes every public read/write property and overwrites any existing file at
            // fileName, and Load can read the result back.
            var ser = new XmlSerializer(typeof(OfflineOmpConfiguration));

            using (StreamWriter wr = new StreamWriter(fileName))
            {
                ser.Serialize(wr, this);
            }
        }
    }
}
