using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;

namespace Applications.SciencesAppsShared.Types.Helpers
{
    /// <summary>
    /// Brings an exposure time to what a camera takes.
    /// </summary>
    public static class ExposureTimeHelpers
    {
        /// <summary>
        /// The exposure time as the direct detection camera revises it on its parameters (within its range); with
        /// notify, the user is told of a change.
        /// </summary>
        public static double ReviseExpTimeForDirectDetectionCamera(ICameraAcqParams acqParams, double exposureTime, IStatusUpdateService statusUpdateService, bool notify)
        {
            var range = acqParams.GetExposureTimeRange();
            acqParams.Exposure.ExposureTime = exposureTime < range.Minimum ? range.Minimum : exposureTime > range.Maximum ? range.Maximum : exposureTime;
            acqParams.CameraDetector?.ReviseParameters(acqParams);
            var revised = acqParams.Exposure.ExposureTime;
            if (notify && System.Math.Abs(revised - exposureTime) > 1e-9)
            {
                statusUpdateService?.ReportNotification($"The exposure time was revised by the camera to {revised:0.###} seconds.");
            }

            return revised;
        }
    }
}
