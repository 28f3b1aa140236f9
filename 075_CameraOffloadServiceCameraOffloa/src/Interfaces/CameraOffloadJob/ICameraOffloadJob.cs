using CameraOffloadService.Interfaces.CameraOffloadJob;

namespace CameraOffloadService.CameraOffload.Interfaces.CameraOffloadJob
{
    /// <summary>
    /// One camera offload job: the outcomes of its steps at DMP, and copies of its state.
    /// </summary>
    public interface ICameraOffloadJob
    {
        void AcquisitionFileRegisteredAtDMP(string acquisitionFileId);
        void RegisterAtDMPFailed();
        void MetadataPublishedAtDMP();
        void PublishMetadataAtDMPFailed();

        CameraOffloadJobModel6 ToCameraOffloadJobModel();
        AcquisitionFileModel ToAcquisitionFileModel();
    }
}
