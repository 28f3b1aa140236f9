using CameraOffloadService.Interfaces.CameraOffloadJob;
using System;

namespace CameraOffloadService.Interfaces.Generic
{
    /// <summary>
    /// Data model with information about an job.
    /// </summary>
    public class JobModel
    {
        /// <summary>
        /// Get the id of the camera provider associated to this job.
        /// </summary>
        public string CameraId { get; set; }

        /// <summary>
        /// Get the type of image acquired.
        /// </summary>
        public AcquisitionImageType AcquisitionImageType { get; set; }

        /// <summary>
        /// Gets the size of the file in bytes (without the .partial extension). If the file has been offloaded 
        /// (<see cref="Offloaded"/> is <c>true</c>) is also the total number of bytes that were copied from 
        /// the source to the target.
        /// </summary>
        public long SizeInBytes { get; set; }

        /// <summary>
        /// Gets the total number of bytes to be copied to the target.
        /// </summary>
        public long TotalBytesToOffload { get; set; }
        
        /// <summary>
        /// Gets the total number of bytes that have been copied to the target.
        /// </summary>
        public long BytesOffloaded { get; set; }

        /// <summary>
        /// Gets whether the file has been offloaded or not.
        /// </summary>
        public bool Offloaded { get; set; }


        /// <summary>
        /// Get the time the job was scheduled (in UTC).
        /// </summary>
        public DateTime ScheduledAtUtc { get; set; }

        /// <summary>
        /// Get the time the job started to be offloaded (in UTC).
        /// </summary>
        public DateTime StartedAtUtc { get; set; }

        /// <summary>
        /// Get the time the job finished offloading (in UTC).
        /// </summary>
        public DateTime OffloadedAtUtc { get; set; }

        /// <summary>
        /// Get the time the job ended (in UTC).
        /// </summary>
        public DateTime FinishedAtUtc { get; set; }

        /// <summary>
        /// Get the time at which this job was last updated (in UTC).
        /// </summary>
        public DateTime LastUpdatedAtUtc { get; set; }

        /// <summary>
        /// Time taken to offload.
        /// </summary>
        public TimeSpan TimeSpentOffloading { get { return Offloaded ? OffloadedAtUtc - StartedAtUtc : TimeSpan.Zero; } }
    }
}
