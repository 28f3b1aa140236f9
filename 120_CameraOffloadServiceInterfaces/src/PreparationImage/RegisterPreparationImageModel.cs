using CameraOffloadService.Interfaces.Generic;
using Core.Shared.Interfaces.Property;
using System;

namespace CameraOffloadService.Interfaces.PreparationImage
{
    /// <summary>
    /// Data model with information about the register preparation image.
    /// </summary>
    public sealed class RegisterPreparationImageModel : JobModel
    {
        /// <summary>
        /// Get the id of the preparation run.
        /// </summary>
        public string PreparationRunId { get; set; }

        /// <summary>
        /// The id of the register preparation image job.
        /// </summary>
        public string RegisterPreparationImageId { get; set; }

        /// <summary>
        /// The action used to create the activity wrapping this Register Preparation Image job.
        /// </summary>
        public ActivityAction ActivityAction { get; set; }

        /// <summary>
        /// The action used for offload.
        /// </summary>
        public RegisterPreparationImageAction OffloadAction { get; set; }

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
        /// The parent activity id used by DMP activity wrapping the RegisterPreparationImage job.
        /// </summary>
        public string ParentActivityId { get; set; }

        /// <summary>
        /// The activity id of an existing DMP activity.
        /// </summary>
        public string ExistingActivityId { get; set; }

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
        /// The target Uri of the file to register (if any).
        /// </summary>
        public string AbsoluteTargetLocation { get; set; }

        /// <summary>
        /// Get teh current status of the register preparation image job.
        /// </summary>
        public RegisterPreparationImageStatus Status { get; set; }

        /// <summary>
        /// The reason for a failed import.
        /// </summary>
        public string FailureReason { get; set; }

        /// <summary>
        /// Get the activity metadata of this register preparation image job.
        /// </summary>
        public PropertyValue2[] ActivityMetadata { get; set; } = Array.Empty<PropertyValue2>();

        /// <summary>
        /// Get the file metadata of this register preparation image job.
        /// </summary>
        public PropertyValue2[] FileMetadata { get; set; } = Array.Empty<PropertyValue2>();

        /// <summary>
        /// The activity id used to wrap this register preparation image job.
        /// </summary>
        public string ActivityId { get; set; }

        /// <summary>
        /// The file id registered by this register preparation image job.
        /// </summary>
        public string FileId { get; set; }

        /// <summary>
        /// Whether this register preparation image has completed.
        /// </summary>
        public bool IsCompleted { get { return IsStatusCompleted(Status); } }

        /// <summary>
        /// Returns whether the status given is consider to be a completed state or not.
        /// </summary>
        /// <param name="status">The register preparation image status to check.</param>
        /// <returns>Whether this register preparation image has completed.</returns>
        public static bool IsStatusCompleted(RegisterPreparationImageStatus status)
        {
            // Failed, Finished and Stale all end the job. A status added later is reported as not
            // completed until it is listed here.
            return status == RegisterPreparationImageStatus.Failed || status == RegisterPreparationImageStatus.Finished || status == RegisterPreparationImageStatus.Stale;
        }
    }
}
