namespace Rendario.Applications.Common.Omp.Offline
{
    using Rendario.Applications.Common.Omp.Interface;
    using Rendario.SharedObjects;

    /// <summary>Simple implementation of ICamera for testing.</summary>
    /// <remarks>DO NOT DEPEND ON SPECIFIC BEHAVIOR OF THIS CLASS.</remarks>
    internal class OfflineSimpleCamera : OfflineCameraBase
    {
        /// <summary>
        /// The name is passed to the base twice, as the name and as the last constructor argument.
        /// </summary>
        public OfflineSimpleCamera(string name, Detector detectorId, CameraLocation cameraLocation = CameraLocation.ScreenCamera)
            : base(name, detectorId, name)
        {
            // ScreenCamera unless the caller picks another location.
            Location = cameraLocation;
        }

        public override CameraLocation Location { get; }
    }
}
