/*
 * Default Orius acquisition parameters, replacing the base readout with a 2048x2048 area at the
 * origin and 8 as the second readout argument.
 */
using System.Drawing;
using Rendario.Applications.Common.Omp.Interface;

namespace Rendario.Applications.Common.Omp.Offline
{
    internal class OfflineOriusAcqParams : OfflineCameraAcqParams<ICameraDetector>
    {
        public OfflineOriusAcqParams(ICameraDetector cameraDetector) : base(cameraDetector, 4, 4096)
        {
            Readout = new OfflineCameraReadoutParams(new Rectangle(0, 0, 2048, 2048), 8);
        }
    }
}
