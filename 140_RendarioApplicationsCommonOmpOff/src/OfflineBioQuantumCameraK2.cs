/*
 * Offline BioQuantum K2 camera. Only the camera type differs from the base class, so it keeps the
 * base 3838 by 3710 default acquisition parameters.
 */
namespace Rendario.Applications.Common.Omp.Offline
{
	using Rendario.SharedObjects;
	using Rendario.Applications.Common.Omp.Interface;
	using Rendario.Common.Metadata;

	internal class OfflineBioQuantumCameraK2 : OfflineBioQuantumCamera
	{
		public OfflineBioQuantumCameraK2() : base("EF-CCD", "BioQuantum K2")
		{
			
		}

		public override BioQuantumCameraDetectorType CameraType => BioQuantumCameraDetectorType.BioQuantumK2;
	}
}
