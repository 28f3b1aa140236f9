/*
 * Emulated camera identified as Detector.WideAngle. Each call for default acquisition parameters
 * returns a new OfflineWideAngleAcqParams instance bound to this camera.
 */
using Rendario.Applications.Common.Omp.Interface;

namespace Rendario.Applications.Common.Omp.Offline
{
    // This is a Wide Angle Camera emulator  
    internal class OfflineWideAngleCamera: OfflineCameraBase
    {
        public OfflineWideAngleCamera():base("Wide Angle", Detector.WideAngle, "Wide Angle")
        {
        }

        public override ICameraAcqParams GetDefaultAcqParams()
        {
            return new OfflineWideAngleAcqParams(this);
        }
    }
}
