using CameraOffloadService.Interfaces.CameraOffloadJob;

namespace CameraOffloadService.Interfaces.Generic
{
    /// <summary>
    /// Data model with the parameters required to start a job.
    /// </summary>
    public class StartJobParameters
    {
        /// <summary>
        /// Get the id of the camera provider of the camera to offload.
        /// </summary>
        public string CameraId { get; set; }

        /// <summary>
        /// Get the type of image being offloaded.
        /// </summary>
        public AcquisitionImageType AcquisitionImageType { get; set; }
    }
}
