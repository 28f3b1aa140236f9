/*
 * Sealed record of one offloaded acquisition file: its run, job and file ids, image type, absolute
 * and relative locations, and bytes offloaded. UpdateWith fills it from a CameraOffloadJobModel,
 * and AcquisitionFileRegistered events carry it.
 */
namespace CameraOffloadService.Interfaces.CameraOffloadJob
{
    public sealed class AcquisitionFileModel
    {
        public string AcquisitionRunId { get; set; }
        public string CameraOffloadJobId { get; set; }
        public string AcquisitionFileId { get; set; }
        public AcquisitionImageType AcquisitionImageType { get; set; }
        public string AbsoluteAcquisitionFileLocation { get; set; }
        public string RelativeAcquisitionFileLocation { get; set; }
        public long BytesOffloaded { get; set; }
    }
}
