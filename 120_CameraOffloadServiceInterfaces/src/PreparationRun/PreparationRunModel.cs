using CameraOffloadService.Interfaces.Generic;
using System;

namespace CameraOffloadService.Interfaces.PreparationRun
{
    /// <summary>
    /// Data model with information about the preparation run.
    /// </summary>
    public sealed class PreparationRunModel : RunModel
    {
        /// <summary>
        /// Get the id of the preparation run.
        /// </summary>
        public string PreparationRunId { get; set; }

        /// <summary>
        /// Get the number of in progress Register Preparation images.
        /// </summary>
        public uint NrOfInProgressRegistrations { get; set; }

        /// <summary>
        /// Get the number of finished Register Preparation images.
        /// </summary>
        public uint NrOfFinishedRegistrations { get; set; }

        /// <summary>
        /// Get the number of failed Register Preparation images.
        /// </summary>
        public uint NrOfFailedRegistrations { get; set; }

        /// <summary>
        /// Get the number of stale Register Preparation images.
        /// </summary>
        public uint NrOfStaleRegistrations { get; set; }

        /// <summary>
        /// Get teh current status of the preparation run.
        /// </summary>
        public PreparationRunStatus Status { get; set; }

        /// <summary>
        /// Whether this preparation run has completed.
        /// </summary>
        public bool IsCompleted { get { return IsStatusCompleted(Status); } }

        /// <summary>
        /// Returns whether the status given is consider to be a completed state or not.
        /// </summary>
        /// <param name="status">The preparation run status to check.</param>
        /// <returns>Whether this preparation run has completed.</returns>
        public static bool IsStatusCompleted(PreparationRunStatus status)
        {
            // Only Stopped counts as completed; every other status, including the default enum
            // value, is reported as not completed by IsCompleted.
            return status == PreparationRunStatus.Stopped;
        }

        /// <summary>
        /// The activities started as part of this preparation run.
        /// </summary>
        public string[] Activities { get; set; } = Array.Empty<string>();
    }

}
