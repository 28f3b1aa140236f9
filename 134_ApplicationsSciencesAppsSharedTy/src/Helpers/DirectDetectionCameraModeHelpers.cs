using System.Collections.Generic;
using Applications.SciencesAppsShared.Types.Enums;

namespace Applications.SciencesAppsShared.Types.Helpers
{
    /// <summary>
    /// The mode that a camera's specific input sets: counting, with super resolution when its factor is above one, or linear.
    /// </summary>
    public static class DirectDetectionCameraModeHelpers
    {
        public static DirectDetectionCameraMode ToDirectDetectionCameraMode(this IDictionary<string, object> cameraSpecificInput)
        {
            if (!cameraSpecificInput.IsElectronCountingEnabled())
            {
                return DirectDetectionCameraMode.Linear;
            }

            return cameraSpecificInput.GetSuperResolutionFactorSetting() > 1
                ? DirectDetectionCameraMode.CountedSuperResolution
                : DirectDetectionCameraMode.Counted;
        }

        /// <summary>
        /// Writes the mode into the camera's specific input: counting on or off, and the super resolution factor.
        /// </summary>
        public static void WriteToCameraSpecificInput(DirectDetectionCameraMode mode, IDictionary<string, object> cameraSpecificInput)
        {
            CameraSpecificInputHelpers.SetSetting(cameraSpecificInput, CameraSpecificInputHelpers.ElectronCountingEnabledKey, mode != DirectDetectionCameraMode.Linear);
            if (mode == DirectDetectionCameraMode.CountedSuperResolution)
            {
                CameraSpecificInputHelpers.SetSetting(cameraSpecificInput, CameraSpecificInputHelpers.SuperResolutionFactorKey, 2);
            }
            else
            {
                cameraSpecificInput.Remove(CameraSpecificInputHelpers.SuperResolutionFactorKey);
            }
        }
    }
}
