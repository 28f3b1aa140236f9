/*
 * Offline camera on the Falcon EC base that reports the Falcon4 type, 35 frames and up to 35 dose
 * fractions, with linear mode and integrated-image alignment supported. The name-taking
 * constructor lets OfflineEnergyFilteredDragonFlyCamera reuse these values under another name.
 */
using Rendario.Applications.Common.Omp.Interface;

namespace Rendario.Applications.Common.Omp.Offline
{
    internal class OfflineDragonFlyCamera : OfflineFalconECCameraBase
    {
        public OfflineDragonFlyCamera() : base("BM-Falcon", "Falcon 4")
        {
        }

        public OfflineDragonFlyCamera(string name, string commercialName)
            : base(name, commercialName)
        {
        }

        public override FalconEcCameraDetectorType CameraType => FalconEcCameraDetectorType.Falcon4;

        public override int NumberOfFrames => 35;

        public override int MaximumNumberOfDoseFractions => 35;

        public override bool IsLinearModeSupported => true;

        public override bool IsAlignIntegratedImageSupported => true;
    }
}
