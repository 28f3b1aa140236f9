/*
 * Offline camera on the Falcon EC base that reports the Falcon4 type with 35 frames and 35 dose
 * fractions and supports linear mode. Compression, both fractionation kinds and integrated-image
 * alignment are turned off. Unlike the other Falcon cameras here, it overrides the compression and
 * fractionation flags.
 */
using Rendario.Applications.Common.Omp.Interface;

namespace Rendario.Applications.Common.Omp.Offline
{
    internal class OfflineFalconCCamera : OfflineFalconECCameraBase
    {
        public OfflineFalconCCamera() : base("BM-Falcon", "Falcon C")
        {
        }

        public override FalconEcCameraDetectorType CameraType => FalconEcCameraDetectorType.Falcon4;

        public override bool SupportsCompression => false;

        public override bool SupportsVaridistantFractionation => false;

        public override bool SupportsEquidistantFractionation => false;

        public override int NumberOfFrames => 35;
        
        public override int MaximumNumberOfDoseFractions => 35;

        public override bool IsLinearModeSupported => true;

        public override bool IsAlignIntegratedImageSupported => false;
    }
}
