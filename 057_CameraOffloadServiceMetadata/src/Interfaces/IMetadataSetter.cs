/*
 * Declares a metadata-saving service, through which callers read service info, submit metadata
 * saves, revoke queued saves by acquisition run, and subscribe to outcome events through a
 * separate events interface.
 */
namespace CameraOffloadService.Metadata.Interfaces
{
    using CameraOffloadService.Interfaces;
    using CameraOffloadService.Interfaces.MetadataInfo;
    using CameraOffloadService.Interfaces.MetadataJob;
    using Core.Shared.Utilities.Interfaces;

    public interface IMetadataSetter
    {
        IMetadataSetterEvents Events { get; }

        Result<MetadataInfoModel> GetMetadataInfo();

        Result SaveMetadata(MetadataJobParameters parameters);
        /// <summary>
        /// Supplying both ids ties the save to an acquisition run and camera offload job.
        /// </summary>
        Result SaveMetadata(string acquisitionRunId, string cameraOffloadJobId, MetadataJobParameters parameters);
        void RemovePending(string acquisitionRunId);
    }

    public interface IMetadataSetterEvents
    {
        event System.Action<MetadataEventArgs> MetadataSaved;

        event System.Action<MetadataEventArgs> MetadataSaveRetryNeeded;

        event System.Action<MetadataEventArgs> MetadataSaveFailed;

        /// <summary>
        /// Carries only the two ids, because the request is dropped before any models are attached.
        /// </summary>
        event System.Action<(string AcquisitionRunId, string CameraOffloadJobId)> MetadataRequestIgnored;
    }
}
