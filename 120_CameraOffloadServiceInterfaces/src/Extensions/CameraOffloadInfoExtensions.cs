using CameraOffloadService.Interfaces.CameraOffloadInfo;
using System.Collections.Generic;

namespace CameraOffloadService.Interfaces.Extensions
{

    /// <summary>
    /// Extension methods for camera offload info.
    /// </summary>
    public static class CameraOffloadInfoExtensions
    {
        /// <summary>
        /// Updates a camera offload info with the values of another camera offload info.
        /// </summary>
        /// <param name="cameraOffloadInfoModel">The camera offload info to update.</param>
        /// <param name="otherCameraOffloadInfoModel">The other camera offload info.</param>
        /// <returns>The updated camera offload info.</returns>
        public static CameraOffloadInfoModel UpdateWith(this CameraOffloadInfoModel cameraOffloadInfoModel, CameraOffloadInfoModel otherCameraOffloadInfoModel)
        {
            cameraOffloadInfoModel.UpTime = otherCameraOffloadInfoModel.UpTime;
            cameraOffloadInfoModel.RootStoragePath = otherCameraOffloadInfoModel.RootStoragePath;
            cameraOffloadInfoModel.AvailableStorageSpaceInBytes = otherCameraOffloadInfoModel.AvailableStorageSpaceInBytes;
            // Versions is first set to an empty dictionary, so a null source leaves an empty map
            // instead of the old one or null.
            cameraOffloadInfoModel.Versions = new Dictionary<string, string>();

            if (otherCameraOffloadInfoModel.Versions != null)
            {
                // A new dictionary is built so the two models never share one. Add throws on a
                // duplicate key, so the source must hold unique keys.
                var versions =new Dictionary<string, string>();

                foreach (var version in otherCameraOffloadInfoModel.Versions)
                {
                    versions.Add(version.Key, version.Value);
                }

                cameraOffloadInfoModel.Versions = versions;
            }

            return cameraOffloadInfoModel;
        }
    }
}
