/*
 * Declares stored instrument settings: beam blanker unblank and camera insertion timings; frame
 * time, X and Y flips and an int rotation for one camera's frames; a storage server address, port
 * and connection timeout; a second camera's root storage path, server address and three ports; and
 * a camera offload service host and port. Save and GetOmpConfigFilePath are declared for writing
 * these settings and locating their file.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using Rendario.Imaging;
using Rendario.Types;
using Rendario.SharedObjects;
using Rendario.Applications.Common.Types;

namespace Rendario.Applications.Common.Omp.Interface
{
    public interface IOmpConfiguration
    {
        double BeamBlankerUnblankSettingTime { get; set; }
        double CameraInsertionDelay { get; set; }
        double FalconCameraFrameTime { get; set; }
        bool FalconCameraFrameCorrectionFlipX { get; set; }
        bool FalconCameraFrameCorrectionFlipY { get; set; }
        int FalconCameraFrameCorrectionRotate { get; set; }
        string FalconStorageServerIpAdress { get; set; }
        int FalconStorageServerPortNumber { get; set; }
        int FalconStorageServerConnectionTimeout { get; set; }
        string BioQuantumCameraDetectorRootStoragePath { get; set; }
        /// <summary>
        /// This address and the three port numbers below are read-only, unlike the root storage
        /// path setter just above.
        /// </summary>
        string BioQuantumCameraDetectorServerIpAdress { get; }
        int BioQuantumCameraDetectorServerPortNumberAcquisition { get; }
        int BioQuantumCameraDetectorServerPortNumberDiagnostics { get; }
        int BioQuantumCameraDetectorServerPortNumberIntegratedImage { get; }
        string CameraOffloadServiceHostName { get; set; }
        uint CameraOffloadServicePortNumber { get; set; }
        void Save();
        string GetOmpConfigFilePath();
    }
}
