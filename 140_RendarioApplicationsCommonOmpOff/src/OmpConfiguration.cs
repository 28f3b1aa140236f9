/*
 * Supplies fixed offline configuration values through the configuration interface. The constructor
 * sets every default, Save keeps nothing, and the configuration file path is built from the
 * executing assembly's folder without the file being read here. Settable values therefore live
 * only as long as this instance.
 */
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using Rendario.Applications.Common.Omp.Interface;

namespace Rendario.Applications.Common.Omp.Offline
{
    internal class OmpConfiguration : OmpBaseOffline, Interface.IOmpConfiguration
    {
        public OmpConfiguration()
        {
            BeamBlankerUnblankSettingTime = 0.1;
            FalconCameraFrameTime = 0.055;
            FalconCameraFrameCorrectionFlipX = false;
            FalconCameraFrameCorrectionFlipY = false;
            FalconCameraFrameCorrectionRotate = 0;
            FalconStorageServerIpAdress = "127.0.0.1";
            FalconStorageServerPortNumber = 56789;
            FalconStorageServerConnectionTimeout = 120;
            // The storage root starts as an empty string.
            BioQuantumCameraDetectorRootStoragePath = "";
            BioQuantumCameraDetectorServerIpAdress = "192.168.12.2";
            BioQuantumCameraDetectorServerPortNumberAcquisition = 8801;
            BioQuantumCameraDetectorServerPortNumberDiagnostics = 8802;
            BioQuantumCameraDetectorServerPortNumberIntegratedImage = 8803;

            // Default synergy camera computer ip address
            CameraOffloadServiceHostName = "localhost";
            CameraOffloadServicePortNumber = 5000;
        }

        [XmlElement]
        public double BeamBlankerUnblankSettingTime { get; set; }

        /// <summary>
        /// This is the only setting the constructor does not assign, so it reads 0 unless a caller
        /// sets it.
        /// </summary>
        [XmlElement]
        public double CameraInsertionDelay { get; set; }

        [XmlElement]
        public double FalconCameraFrameTime { get; set; }

        [XmlElement]
        public bool FalconCameraFrameCorrectionFlipX { get; set; }

        [XmlElement]
        public bool FalconCameraFrameCorrectionFlipY { get; set; }

        [XmlElement]
        public int FalconCameraFrameCorrectionRotate { get; set; }

        [XmlElement]
        public string FalconStorageServerIpAdress { get; set; }

        [XmlElement]
        public int FalconStorageServerPortNumber { get; set; }

        [XmlElement]
        public int FalconStorageServerConnectionTimeout { get; set; }

        [XmlElement]
        public string BioQuantumCameraDetectorRootStoragePath { get; set; }

        /// <summary>
        /// This property and the three port properties after it have no setter, so they can only
        /// hold the values assigned in the constructor.
        /// </summary>
        [XmlElement]
        public string BioQuantumCameraDetectorServerIpAdress { get; }

        [XmlElement]
        public int BioQuantumCameraDetectorServerPortNumberAcquisition { get; }

        [XmlElement]
        public int BioQuantumCameraDetectorServerPortNumberDiagnostics { get; }

        [XmlElement]
        public int BioQuantumCameraDetectorServerPortNumberIntegratedImage { get; }

        [XmlElement]
        public string CameraOffloadServiceHostName { get; set; }

        [XmlElement]
        public uint CameraOffloadServicePortNumber { get; set; }

        /// <summary>
        /// Save does nothing, so changes made through the setters are never written anywhere.
        /// </summary>
        public void Save()
        {
        }

        private static string GetConfigurationFileName()
        {
            // Get the folder path of the current assembly. We assume that the configuration file is in this folder as well.
            string dirName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

            // Now we create the path to the configuration file.
            string fileName = Path.Combine(dirName, "OmpOffLine.config");
            // For example, with the executing assembly in folder X, this returns X joined with
            // OmpOffLine.config. Whether the file exists is not checked.
            return fileName;
        }

        public string GetOmpConfigFilePath()
        {
            // This is the public path to the same file name, with no check that the file exists.
            return GetConfigurationFileName();
        }
    }
}
