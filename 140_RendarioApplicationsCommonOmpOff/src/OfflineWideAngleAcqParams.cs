/*
 * Builds default acquisition settings for an emulated camera. It passes 4 and 4096 to the base and
 * sets a 2048-wide, 4096-high readout rectangle with 8.
 */
using Rendario.Applications.Common.Omp.Interface;

namespace Rendario.Applications.Common.Omp.Offline
{
    internal class OfflineWideAngleAcqParams : OfflineCameraAcqParams<ICameraDetector>
    {
        public OfflineWideAngleAcqParams(ICameraDetector cameraDetector) : base(cameraDetector, 4, 4096)
        {
            Readout = new OfflineCameraReadoutParams(new System.Drawing.Rectangle(0, 0, 2048, 4096), 8);
        }
    }
}
