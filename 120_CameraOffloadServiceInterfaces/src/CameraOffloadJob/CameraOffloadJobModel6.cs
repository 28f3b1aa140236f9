/*
 * Sealed final job model that adds the owning run activity id, the parent DMP activity id and a
 * failure reason.
 */
namespace CameraOffloadService.Interfaces.CameraOffloadJob
{
    public sealed class CameraOffloadJobModel6 : CameraOffloadJobModel
    {
        public string AcquisitionRunActivityId { get; set; }
        public string ParentDMPActivityId { get; set; }
        public string FailureReason { get; set; }
    }
}
