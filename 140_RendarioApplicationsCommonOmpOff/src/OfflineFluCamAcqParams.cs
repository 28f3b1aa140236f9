/*
 * Holds the acquisition parameters for the offline FluCam camera: exposure, gain, dual-exposure
 * and correction settings as plain properties, with binning starting at 1x1.
 */
using Rendario.Applications.Common.Omp.Interface;

namespace Rendario.Applications.Common.Omp.Offline
{
    internal class OfflineFluCamAcqParams : OfflineCameraAcqParams<IFluCamCameraDetector>, IFlucamAcqParams
    {
        public IResolution Binning { get; set; } = new Resolution(1, 1);

        public OfflineFluCamAcqParams(IFluCamCameraDetector fluCamCameraDetector)
            : base(fluCamCameraDetector, 2, 1024)
        {
        }

        /// <summary>
        /// Exposes the detector given to the constructor through the FluCam detector interface.
        /// </summary>
        public IFluCamDetector FluCamDetector => ConcreteCameraDetector;

        public double ExposureTime { get; set; }

        public double Gain { get; set; }

        public bool DualExposure { get; set; }

        public double ExposureTime2nd { get; set; }

        public double DualExposureCorrection { get; set; }

        public FlucamCorrectionMode CorrectionMode { get; set; }
    }
}
