using System;
using Core.Shared.Interfaces.Property;
using CameraOffloadService.Interfaces.Generic;

namespace CameraOffloadService.Interfaces.CameraOffloadJob
{
    /// <summary>
    /// Defaults Metadata to an empty array so that a caller who leaves it unset does not send null.
    /// </summary>
    public class StartCameraOffloadJobParameters : StartJobParameters
    {
        public string AcquisitionRunId { get; set; }
        public string AcquisitionId { get; set; }
        public string Source { get; set; }
        public string RelativeLocation { get; set; }
        public long SizeInBytes { get; set; }
        public bool RegisterAtDMP { get; set; }
        public string CameraOffloadJobId { get; set; }
        public CameraOffloadJobAction OffloadAction { get; set; }
        /// <summary>
        /// Marks the job as coming from a Gatan camera. CheckRootStoragePathsAsync takes a matching
        /// checkGatan flag.
        /// </summary>
        public bool ForGatanCamera { get; set; }

        /// <summary>
        /// Arbitrary metadata that the client can set on the camera offload job. This could contain, for example, the
        /// AtlasXML, caption of the image properties, camera settings, etc. The camera offload service does not process
        /// or store the metadata, just passes it to the configured metadata service where one exists.
        /// </summary>
        public PropertyValue[] Metadata { get; set; } = Array.Empty<PropertyValue>();
    }
}
