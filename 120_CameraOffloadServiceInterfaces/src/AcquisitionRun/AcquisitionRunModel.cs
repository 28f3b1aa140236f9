/*
 * Describes an acquisition run as the service reports it: the run's id, its DMP dataset and job
 * ids, counts of offloads in each state, and the run status. IsCompleted applies the static
 * IsStatusCompleted to Status, so code holding only a status value can use the same rule.
 */
using CameraOffloadService.Interfaces.Generic;

namespace CameraOffloadService.Interfaces.AcquisitionRun
{
    public class AcquisitionRunModel : RunModel
    {
        public string AcquisitionRunId { get; set; }
        public bool StartJobAtDMP { get; set; }
        public string DMPDatasetId { get; set; }
        public bool DMPEnableQualityMonitoring { get; set; }
        public string DMPJobId { get; set; }
        public uint NrOfInProgressOffloads { get; set; }
        public uint NrOfFinishedOffloads { get; set; }
        public uint NrOfFailedOffloads { get; set; }
        public uint NrOfStaleOffloads { get; set; }
        public AcquisitionRunStatus Status { get; set; }
        public bool IsCompleted => IsStatusCompleted(Status);

        /// <summary>
        /// Only Stopped and Stale count as completed. Unknown, Started and Stopping do not, so a
        /// run that is Stopping still reports IsCompleted as false.
        /// </summary>
        public static bool IsStatusCompleted(AcquisitionRunStatus status)
        {
            return (status == AcquisitionRunStatus.Stopped || status == AcquisitionRunStatus.Stale);
        }
    }
}
