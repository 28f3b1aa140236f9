using System;
using System.Collections.Generic;
using System.Linq;

namespace Applications.SciencesAppsShared.Types.Helpers
{
    /// <summary>
    /// The cameras that the application may use, as the application names them.
    /// </summary>
    public class AllowedCamerasHelper : IAllowedCamerasHelper
    {
        public AllowedCamerasHelper(IEnumerable<string> allowedCameras)
        {
            AllowedCameras = allowedCameras.ToList();
        }

        public IEnumerable<string> AllowedCameras { get; }

        public bool CheckIfTheCameraIsAllowed(string cameraName)
        {
            return AllowedCameras.Contains(cameraName, StringComparer.OrdinalIgnoreCase);
        }
    }
}
