/*
 * Carries the outcome of one metadata save to event subscribers: the acquisition run and camera
 * offload job models, plus the entity the metadata was written to. Property values can be set only
 * inside the class, which sets them solely in the implicit conversion from a four-element tuple.
 */
namespace CameraOffloadService.Metadata.Interfaces
{
    using CameraOffloadService.Interfaces;
    using CameraOffloadService.Interfaces.AcquisitionRun;
    using CameraOffloadService.Interfaces.CameraOffloadJob;

    public sealed class MetadataEventArgs
    {
        public static implicit operator MetadataEventArgs((AcquisitionRunModel AcquisitionRunModel, CameraOffloadJobModel CameraOffloadJobModel, EntityType EntityType, string EntityId) args) => new MetadataEventArgs
        {
            AcquisitionRunModel = args.AcquisitionRunModel,
            CameraOffloadJobModel = args.CameraOffloadJobModel,
            EntityType = args.EntityType,
            EntityId = args.EntityId,
        };

        public AcquisitionRunModel AcquisitionRunModel { get; private set; }
        public CameraOffloadJobModel CameraOffloadJobModel { get; private set; }
        public EntityType EntityType { get; private set; }
        public string EntityId { get; private set; }
    }
}
