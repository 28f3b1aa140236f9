using System;
using Core.Shared.Interfaces.Property;
using CameraOffloadService.Interfaces.Generic;

namespace CameraOffloadService.Interfaces.CameraOffloadJob
{
    public class CameraOffloadJobModel : JobModel
    {
        public string AcquisitionRunId { get; set; }
        public string CameraOffloadJobId { get; set; }
        public string AcquisitionId { get; set; }
        public CameraOffloadJobStatus Status { get; set; }
        public string Source { get; set; }
        public string RelativeAcquisitionFileLocation { get; set; }
        public string AbsoluteAcquisitionFileLocation { get; set; }
        public string AcquisitionFileId { get; set; }
        public bool RegisterAtDMP { get; set; }
        public CameraOffloadJobAction OffloadAction { get; set; }
        /// <summary>
        /// Computed from Status only, so it needs no separate storage.
        /// </summary>
        public bool IsCompleted => IsStatusCompleted(Status);

        /// <summary>
        /// Failed, Finished and Stale are terminal. Scheduled, Running, Registering and Unknown are
        /// not. A new terminal status has to be added here.
        /// </summary>
        public static bool IsStatusCompleted(CameraOffloadJobStatus status)
        {
            return (status == CameraOffloadJobStatus.Failed ||
                    status == CameraOffloadJobStatus.Finished ||
                    status == CameraOffloadJobStatus.Stale);
        }

        /// <summary>
        /// Arbitrary metadata that the client can set on the camera offload job. This could contain, for example, the
        /// AtlasXML, caption of the image properties, camera settings, etc. The camera offload service does not process
        /// or store the metadata, just passes it to the configured metadata service where one exists.
        /// </summary>
        public PropertyValue[] Metadata { get; set; } = Array.Empty<PropertyValue>();
    }
}
