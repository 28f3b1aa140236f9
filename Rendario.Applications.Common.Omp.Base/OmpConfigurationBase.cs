/*
 * Holds the instrument-connection settings as public properties with defaults, and round-trips
 * them through XmlSerializer to Omp.config in the directory of the assembly that defines the
 * class. Load returns a fresh instance with the defaults when the file is missing, and otherwise
 * deserializes it. Save overwrites the file with every public property. Load and Save resolve the
 * same path, so whatever Save wrote is what the next Load reads.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using Rendario.Applications.Common.Omp.Interface;

namespace Rendario.Applications.Common.Omp.Base
{
    /// <summary>
    /// The settings of the connection to the instrument, kept as XML in Omp.config beside this assembly.
    /// Every address points at this machine until the file says otherwise.
    /// </summary>
    public class OmpConfigurationBase : IOmpConfiguration
    {
        /// <summary>
        /// File name only; GetConfigurationFilePath joins it to the assembly's directory.
        /// </summary>
        private const string ConfigurationFileName = "Omp.config";

        public double BeamBlankerUnblankSettingTime { get; set; } = 0.1;

        public double CameraInsertionDelay { get; set; }

        public double FalconCameraFrameTime { get; set; } = 0.055;

        public bool FalconCameraFrameCorrectionFlipX { get; set; }

        public bool FalconCameraFrameCorrectionFlipY { get; set; }

        public int FalconCameraFrameCorrectionRotate { get; set; }

        public string FalconStorageServerIpAdress { get; set; } = "127.0.0.1";

        public int FalconStorageServerPortNumber { get; set; } = 56789;

        public int FalconStorageServerConnectionTimeout { get; set; } = 120;

        public string BioQuantumCameraDetectorRootStoragePath { get; set; } = "";

        public string BioQuantumCameraDetectorServerIpAdress { get; set; } = "127.0.0.1";

        public int BioQuantumCameraDetectorServerPortNumberAcquisition { get; set; } = 8801;

        public int BioQuantumCameraDetectorServerPortNumberDiagnostics { get; set; } = 8802;

        public int BioQuantumCameraDetectorServerPortNumberIntegratedImage { get; set; } = 8803;

        public string CameraOffloadServiceHostName { get; set; } = "localhost";

        public uint CameraOffloadServicePortNumber { get; set; } = 5000;

        /// <summary>
        /// Reads the configuration file; where there is none, the defaults are used.
        /// </summary>
        public static OmpConfigurationBase Load()
        {
            string path = GetConfigurationFilePath();
            // A missing file is not an error: the caller gets the property initializer defaults,
            // and no file exists until Save is called.
            if (!File.Exists(path))
            {
                return new OmpConfigurationBase();
            }

            using (var stream = File.OpenRead(path))
            {
                // XmlSerializer creates the instance through the public parameterless constructor,
                // so any property absent from the XML keeps its initializer default.
                return (OmpConfigurationBase)new XmlSerializer(typeof(OmpConfigurationBase)).Deserialize(stream);
            }
        }

        public void Save()
        {
            // File.Create truncates an existing file, so the whole configuration is rewritten each
            // time.
            using (var stream = File.Create(GetOmpConfigFilePath()))
            {
                new XmlSerializer(typeof(OmpConfigurationBase)).Serialize(stream, this);
            }
        }

        public string GetOmpConfigFilePath()
        {
            return GetConfigurationFilePath();
        }

        private static string GetConfigurationFilePath()
        {
            // Falls back to the application base directory when the assembly location yields no
            // directory name.
            return Path.Combine(Path.GetDirectoryName(typeof(OmpConfigurationBase).Assembly.Location) ?? AppDomain.CurrentDomain.BaseDirectory, ConfigurationFileName);
        }
    }
}
