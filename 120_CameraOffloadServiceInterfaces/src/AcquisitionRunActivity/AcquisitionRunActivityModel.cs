/*
 * Describes one activity within an acquisition run: its ids, whether it is registered at DMP along
 * with its own and its parent DMP activity ids, its status, outcome and failure reason, and the
 * ids of its offload jobs. The job id list is an empty array by default. IsCompleted applies
 * IsStatusCompleted to Status.
 */
using System;
using CameraOffloadService.Interfaces.Generic;

namespace CameraOffloadService.Interfaces.AcquisitionRunActivity
{
    public class AcquisitionRunActivityModel : ActivityModel
    {
        public string AcquisitionRunId { get; set; }
        public string AcquisitionRunActivityId { get; set; }
        public bool RegisterAtDMP { get; set; }
        public string DMPActivityId { get; set; }
        public string ParentDMPActivityId { get; set; }
        public AcquisitionRunActivityStatus Status { get; set; }
        public bool Succeeded { get; set; }
        public string FailureReason { get; set; }
        public string[] CameraOffloadJobIds { get; set; } = Array.Empty<string>();
        public bool IsCompleted => IsStatusCompleted(Status);

        /// <summary>
        /// Stopped, Failed and Stale are terminal; Unknown, Starting, Started and Stopping are not.
        /// Succeeded is set separately, so a completed activity need not have succeeded.
        /// </summary>
        public static bool IsStatusCompleted(AcquisitionRunActivityStatus status)
        {
            return (status == AcquisitionRunActivityStatus.Stopped ||
                    status == AcquisitionRunActivityStatus.Failed ||
                    status == AcquisitionRunActivityStatus.Stale);
        }
    }
}
