/*
 * Mutable data holder describing one acquisition file: its run, offload job and file identifiers,
 * image type, absolute and relative locations, and offloaded byte count.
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
