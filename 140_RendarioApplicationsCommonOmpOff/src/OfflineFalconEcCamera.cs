/*
 * Offline camera on the Falcon EC base that reports the Falcon3ec type with 40 frames and 40 dose
 * fractions and supports alignment. Linear-mode support is not overridden here, so it comes from
 * the base.
 */
using Rendario.Applications.Common.Omp.Interface;

namespace Rendario.Applications.Common.Omp.Offline
{
    internal class OfflineFalconEcCamera : OfflineFalconECCameraBase
    {
        public OfflineFalconEcCamera() : base("BM-Falcon", "Falcon 3EC")
        {
        }

        public override FalconEcCameraDetectorType CameraType => FalconEcCameraDetectorType.Falcon3ec;

        public override int NumberOfFrames => 40;
        
        public override int MaximumNumberOfDoseFractions => 40;

        public override bool IsAlignIntegratedImageSupported => true;
    }
}
