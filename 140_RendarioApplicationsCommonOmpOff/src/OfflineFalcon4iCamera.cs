/*
 * Offline camera on the Falcon EC base, named BM-Falcon and Falcon 4i, that reports the Falcon4
 * type, 35 frames, at most 35 dose fractions, and linear mode and alignment support. The second
 * constructor lets the energy-filtered variants reuse these values under their own names.
 */
using Rendario.Applications.Common.Omp.Interface;

namespace Rendario.Applications.Common.Omp.Offline
{
    internal class OfflineFalcon4iCamera : OfflineFalconECCameraBase
    {
        public OfflineFalcon4iCamera() : base("BM-Falcon", "Falcon 4i")
        {
        }

        public OfflineFalcon4iCamera(string name, string commercialName)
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
