/*
 * Generic camera acquisition parameters with a maximum binning of 4, which keep the default 4096
 * by 4096 maximum readout area.
 */
namespace Rendario.Applications.Common.Omp.Offline
{
	using Rendario.Applications.Common.Omp.Interface;

	internal class OfflineCameraAcqParams : OfflineCameraAcqParams<ICameraDetector>
	{
		public OfflineCameraAcqParams(ICameraDetector cameraDetector) : base(cameraDetector, 4)
		{
		}
	}
}
