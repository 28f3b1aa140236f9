using CameraOffloadService.Interfaces.Generic;
using Core.Shared.Interfaces.Property;
using System;

namespace CameraOffloadService.Interfaces.PreparationImage
{
    /// <summary>
    /// Data model with the parameters required to start a register preparation image job.
    /// </summary>
    public sealed class StartRegisterPreparationImageParameters : StartJobParameters
    {
        /// <summary>
        /// The id of the preparation run.
        /// </summary>
        public string PreparationRunId { get; set; }

        /// <summary>
        /// The action used to create the activity wrapping this Register Preparation Image job.
        /// </summary>
        public ActivityAction ActivityAction { get; set; }

        /// <summary>
        /// The action used for offload.
        /// </summary>
        public RegisterPreparationImageAction OffloadAction { get; set; }

        /// <summary>
        /// The parent activity id used by DMP activity wrapping the RegisterPreparationImage job.
        /// </summary>
        public string ParentActivityId { get; set; }

        /// <summary>
        /// The activity id of an existing DMP activity.
        /// </summary>
        public string ExistingActivityId { get; set; }

        /// <summary>
        /// The activity type used to wrap the RegisterPreparationImage job.
        /// </summary>
        public string TypeName { get; set; }

        /// <summary>
        /// The activity name used to wrap the RegisterPreparationImage job.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The activity description used to wrap the RegisterPreparationImage job.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// The id of an existing DMP file.
        /// </summary>
        public string ExistingFileId { get; set; }

        /// <summary>
        /// The source Uri of the file to register (if any).
        /// </summary>
        public string AbsoluteSourceLocation { get; set; }

        /// <summary>
        /// The target path relative to the root path of the file to register.
        /// </summary>
        public string RelativeTargetLocation { get; set; }

        /// <summary>
        /// Id of the registration job; the ids of existing DMP activities and files are passed
        /// separately in ExistingActivityId and ExistingFileId.
        /// </summary>
        public string RegisterPreparationImageId { get; set; }

        /// <summary>
        /// The activity metadata of this register preparation image job.
        /// </summary>
        public PropertyValue2[] ActivityMetadata { get; set; } = Array.Empty<PropertyValue2>();

        /// <summary>
        /// The file metadata of this register preparation image job.
        /// </summary>
        public PropertyValue2[] FileMetadata { get; set; } = Array.Empty<PropertyValue2>();
    }
}
