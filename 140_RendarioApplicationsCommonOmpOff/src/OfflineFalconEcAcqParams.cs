/*
 * Falcon EC acquisition parameters: the generic direct-detection parameters typed to
 * IFalconECCameraDetector, plus a settable SubFrameParams and a FalconECCameraDetector property
 * that returns the detector held by the base.
 */
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Omp.Interface.Interface;

namespace Rendario.Applications.Common.Omp.Offline
{
    internal class OfflineFalconEcAcqParams : OfflineDirectDetectionAcqParams<IFalconECCameraDetector>, IFalconECAcqParams
    {
        public IFalconECCameraDetector FalconECCameraDetector => ConcreteCameraDetector;

        public ISubFrameParams SubFrameParams { get; set; }

        public OfflineFalconEcAcqParams(IFalconECCameraDetector cameraDetector) : base(cameraDetector)
        {
        }
    }
}
