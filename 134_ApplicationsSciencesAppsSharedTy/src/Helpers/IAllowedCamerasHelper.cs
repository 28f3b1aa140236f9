using System.Collections.Generic;

namespace Applications.SciencesAppsShared.Types.Helpers
{
    /// <summary>
    /// Set of methods providing information or checks for the allowed cameras.
    /// Allowed cameras are usually defined in the configuration file.
    /// </summary>
    public interface IAllowedCamerasHelper
    {
        /// <summary>
        /// The property is supposed to hold the list of cameras to which to limit all the cameras available on the microscope.
        /// </summary>
        IEnumerable<string> AllowedCameras { get; }

        /// <summary>
        /// Method checks if 'cameraName' is in the Allowed cameras list.
        /// If the list is empty, all cameras are allowed, therefore answer is 'true' regardless the 'cameraName'.
        /// </summary>
        /// <param name="cameraName">Name of the camera to be checked for existance in the allowed cameras list.</param>
        /// <returns>'true' if 'cameraName' is allowed.</returns>
        bool CheckIfTheCameraIsAllowed(string cameraName);
    }
}
