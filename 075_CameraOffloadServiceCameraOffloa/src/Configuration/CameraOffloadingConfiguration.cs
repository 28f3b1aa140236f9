namespace CameraOffloadService.Configuration
{
    /// <summary>
    /// Offloading settings of the camera offload service.
    /// </summary>
    public sealed class CameraOffloadingConfiguration
    {
        /// <summary>
        /// Root of the file server the acquired files are offloaded to.
        /// </summary>
        public string RootStoragePath { get; set; }

        /// <summary>
        /// When a file registration or metadata save at DMP fails, also fail the other jobs of the
        /// run that wait for DMP.
        /// </summary>
        public bool DMPOnFailureFailRemainingRequests { get; set; }

        /// <summary>
        /// A job registered at DMP waits for its metadata to be saved at DMP before it finishes.
        /// </summary>
        public bool PublishMetadataAtDMP { get; set; }
    }
}
