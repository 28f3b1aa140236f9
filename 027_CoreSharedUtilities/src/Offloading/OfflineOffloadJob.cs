/*
 * Holds an IOffloadJob as a plain settable record: every identifier, location, status, byte count,
 * timestamp and failure field is assigned by whoever builds it.
 */
using System;
using Core.Shared.Interfaces.Offloading;

namespace Core.Shared.Utilities.Offloading
{
    public sealed class OfflineOffloadJob : IOffloadJob
    {
        public string JobId { get; set; }
        public string CameraId { get; set; }
        public string AcquisitionId { get; set; }
        public OffloadAction OffloadAction { get; set; }

        public string RelativeSourceLocation { get; set; }
        public string AbsoluteSourceLocation { get; set; }
        public string RelativeTargetLocation { get; set; }
        public string AbsoluteTargetLocation { get; set; }

        public OffloadStatus Status { get; set; }

        public long SizeInBytes { get; set; }
        public long TotalBytesToOffload { get; set; }
        public long BytesOffloaded { get; set; }

        public DateTime CreatedAtUtc { get; set; }
        public DateTime StartedAtUtc { get; set; }
        public DateTime CompletedAtUtc { get; set; }

        public string FailureReason { get; set; }
        public bool IsCompleted { get; set; }

        /// <summary>
        /// Refresh does nothing, so the values change only when a caller sets the properties again.
        /// </summary>
        public void Refresh()
        {
        }
    }
}
