/*
 * Sealed final job start request that adds the owning run activity id and the parent DMP activity
 * id.
 */
namespace CameraOffloadService.Interfaces.CameraOffloadJob
{
    public sealed class StartCameraOffloadJobParameters6 : StartCameraOffloadJobParameters
    {
        public string AcquisitionRunActivityId { get; set; }
        public string ParentDMPActivityId { get; set; }
    }
}
