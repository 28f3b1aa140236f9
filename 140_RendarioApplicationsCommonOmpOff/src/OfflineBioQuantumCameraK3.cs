/*
 * Offline BioQuantum K3 camera. It supplies its own larger default acquisition parameters and,
 * unlike the base class, reports linear mode as unsupported.
 */
namespace Rendario.Applications.Common.Omp.Offline
{
	using Rendario.Applications.Common.Omp.Interface;

	internal class OfflineBioQuantumCameraK3 : OfflineBioQuantumCamera
	{
		public OfflineBioQuantumCameraK3() : base("EF-CCD", "BioQuantum K3")
		{
		}

		public override ICameraAcqParams GetDefaultAcqParams()
		{
			return new OfflineBioQuantumAcqParamsK3(this);
		}

		public override BioQuantumCameraDetectorType CameraType => BioQuantumCameraDetectorType.BioQuantumK3;

		public override bool IsLinearModeSupported => false;
	}
}
