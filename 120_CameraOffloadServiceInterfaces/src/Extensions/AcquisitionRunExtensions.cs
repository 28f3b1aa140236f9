/*
 * Updates and resets acquisition run models in place. UpdateWith writes each listed property of
 * the source onto the target and returns the target. Reset calls UpdateWith with a freshly
 * constructed model as the source, so both methods work from one list of properties, and a
 * property left out of UpdateWith is also left out of Reset. Array properties are replaced by new
 * arrays, and a null source array becomes an empty one.
 */
using CameraOffloadService.Interfaces.AcquisitionRun;
using System;
using System.Linq;

namespace CameraOffloadService.Interfaces.Extensions
{
    /// <summary>
    /// Extension methods for acquisition runs.
    /// </summary>
    public static class AcquisitionRunExtensions
    {
        /// <summary>
        /// Updates an acquisition run with the values of another acquisition run.
        /// </summary>
        /// <param name="acquisitionRunModel">The acquisition run to update.</param>
        /// <param name="otherAcquisitionRunModel">The other acquisition run.</param>
        /// <returns>The updated acquisition run.</returns>
        public static AcquisitionRunModel6 UpdateWith(this AcquisitionRunModel6 acquisitionRunModel, AcquisitionRunModel6 otherAcquisitionRunModel)
        {
            // Neither argument is null-checked, so a null source or target throws
            // NullReferenceException here, with the target still unchanged.
            acquisitionRunModel.AcquisitionRunId = otherAcquisitionRunModel.AcquisitionRunId;
            acquisitionRunModel.ProviderId = otherAcquisitionRunModel.ProviderId;
            acquisitionRunModel.SessionId = otherAcquisitionRunModel.SessionId;
            acquisitionRunModel.UseActivities = otherAcquisitionRunModel.UseActivities;
            acquisitionRunModel.StartJobAtDMP = otherAcquisitionRunModel.StartJobAtDMP;
            acquisitionRunModel.DMPDatasetId = otherAcquisitionRunModel.DMPDatasetId;
            acquisitionRunModel.DMPDatasetActivityId = otherAcquisitionRunModel.DMPDatasetActivityId;
            acquisitionRunModel.DMPEnableQualityMonitoring = otherAcquisitionRunModel.DMPEnableQualityMonitoring;
            // A new array is built from the source processors so the two models do not share one
            // array; null becomes an empty array, so DMPProcessors is non-null after the call.
            acquisitionRunModel.DMPProcessors = otherAcquisitionRunModel.DMPProcessors?.ToArray() ?? Array.Empty<string>();
            acquisitionRunModel.DMPJobId = otherAcquisitionRunModel.DMPJobId;

            // Counters are overwritten, not added to: a target with 3 finished offloads, updated
            // from a source with 5, ends with 5.
            acquisitionRunModel.NrOfInProgressActivities = otherAcquisitionRunModel.NrOfInProgressActivities;
            acquisitionRunModel.NrOfFinishedActivities = otherAcquisitionRunModel.NrOfFinishedActivities;
            acquisitionRunModel.NrOfFailedActivities = otherAcquisitionRunModel.NrOfFailedActivities;
            acquisitionRunModel.NrOfStaleActivities = otherAcquisitionRunModel.NrOfStaleActivities;
            acquisitionRunModel.NrOfInProgressOffloads = otherAcquisitionRunModel.NrOfInProgressOffloads;
            acquisitionRunModel.NrOfFinishedOffloads = otherAcquisitionRunModel.NrOfFinishedOffloads;
            acquisitionRunModel.NrOfFailedOffloads = otherAcquisitionRunModel.NrOfFailedOffloads;
            acquisitionRunModel.NrOfStaleOffloads = otherAcquisitionRunModel.NrOfStaleOffloads;
            acquisitionRunModel.BytesOffloaded = otherAcquisitionRunModel.BytesOffloaded;
            // TimeSpentOffloading and BytesOffloaded are taken as given; nothing here recomputes
            // them from the counters.
            acquisitionRunModel.TimeSpentOffloading = otherAcquisitionRunModel.TimeSpentOffloading;
            acquisitionRunModel.Status = otherAcquisitionRunModel.Status;
            acquisitionRunModel.StartedAtUtc = otherAcquisitionRunModel.StartedAtUtc;
            acquisitionRunModel.StoppedAtUtc = otherAcquisitionRunModel.StoppedAtUtc;
            acquisitionRunModel.LastUpdatedAtUtc = otherAcquisitionRunModel.LastUpdatedAtUtc;
            // Metadata follows the same array rule, so if a fresh model's Metadata is null, Reset
            // leaves an empty array rather than null.
            acquisitionRunModel.Metadata = otherAcquisitionRunModel.Metadata?.ToArray() ?? Array.Empty<Core.Shared.Interfaces.Property.PropertyValue>();

            // Returning the target lets calls be chained, as Reset does.
            return acquisitionRunModel;
        }

        /// <summary>
        /// Re-sets all properties with their default values.
        /// </summary>
        /// <param name="acquisitionRunModel">The acquisition run to reset.</param>
        /// <returns>The reset acquisition run.</returns>
        public static AcquisitionRunModel6 Reset(this AcquisitionRunModel6 acquisitionRunModel)
        {
            // Every property handled by UpdateWith takes the value a newly constructed model
            // holds, while properties outside UpdateWith keep their current values; the same
            // instance is returned.
            return acquisitionRunModel.UpdateWith(new AcquisitionRunModel6());
        }
    }
}
