using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Omp.Interface.Interface;

namespace Rendario.Applications.Common.Omp.Offline
{
    internal class OfflineCetaFAcqParams : OfflineCameraAcqParams<ICetaFCameraDetector>, ICetaFAcqParams
    {
        public IFractionationType FractionationType { get; set; }
        public IImageStorageParameters FractionStorageParameters { get; set; }

        public IImageStorageParameters IntegratedImageStorageParameters { get; set; }

        /// <summary>
        /// Frames are a fixed 40 ms each, truncated. For example, 1.0 s gives 25 frames and 0.03 s
        /// gives 0.
        /// </summary>
        public int NumberOfFrames => (int)(Exposure.ExposureTime / 0.040000); // 0.04 seconds = 40 ms

        public bool AlignIntegratedImage { get; set; }

        public ICetaFCameraDetector CetaFCameraDetector => ConcreteCameraDetector;

        /// <summary>
        /// Constructor for the Ceta-F acquisition parameter object. 
        /// </summary>
        /// <param name="cameraDetector">Concrete camera that will be used if this 
        /// acquisition mode is requested.</param>
        public OfflineCetaFAcqParams(ICetaFCameraDetector cameraDetector)
    : base(cameraDetector, 4, 4096)
        {
        }

        public int GetNumberOfFrames()
        {
            return NumberOfFrames;
        }
    }
}
