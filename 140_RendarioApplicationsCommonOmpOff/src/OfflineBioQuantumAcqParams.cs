/*
 * Sets the readout of BioQuantum acquisition parameters to a 3838 by 3710 area, and
 * OfflineCameraReadoutParams builds supported binnings 1, 2 and 4 from the maximum binning of 4.
 */
namespace Rendario.Applications.Common.Omp.Offline
{
	using System.Drawing;
	using Rendario.Applications.Common.Omp.Interface;

	internal class OfflineBioQuantumAcqParams : OfflineDirectDetectionAcqParams<IBioQuantumCameraDetector>
	{
		public OfflineBioQuantumAcqParams(IBioQuantumCameraDetector cameraDetector) : base(cameraDetector)
		{
			Readout = new OfflineCameraReadoutParams(new Rectangle(0, 0, 3838, 3710), 4);
		}		
	}
}
