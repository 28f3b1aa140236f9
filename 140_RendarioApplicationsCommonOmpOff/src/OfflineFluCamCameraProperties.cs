/*
 * Camera properties for the offline FluCam that report it as not insertable and otherwise inherit
 * the base values.
 */
using Rendario.Applications.Common.Omp.Interface;

namespace Rendario.Applications.Common.Omp.Offline
{
    internal class OfflineFluCamCameraProperties : OfflineCameraProperties
    {
        public override bool Insertable => false;

        public OfflineFluCamCameraProperties()
        {
        }
    }
}
