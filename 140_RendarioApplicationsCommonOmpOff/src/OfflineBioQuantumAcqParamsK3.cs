/*
 * Sets the readout of K3 acquisition parameters to an 11520 by 8184 area, and
 * OfflineCameraReadoutParams builds supported binnings of only 1 and 2 from the maximum binning of
 * 2.
 */
namespace Rendario.Applications.Common.Omp.Offline
{
	using System.Drawing;
	using Rendario.Applications.Common.Omp.Interface;

	internal class OfflineBioQuantumAcqParamsK3 : OfflineDirectDetectionAcqParams<IBioQuantumCameraDetector>
	{
		public OfflineBioQuantumAcqParamsK3(IBioQuantumCameraDetector cameraDetector) : base(cameraDetector)
		{
			Readout = new OfflineCameraReadoutParams(new Rectangle(0, 0, 11520, 8184), 2);
		}		
	}
}
