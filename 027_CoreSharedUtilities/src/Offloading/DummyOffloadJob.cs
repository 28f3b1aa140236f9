/*
 * Provides an IOffloadJob that reports a finished, already-completed Offload action with empty
 * identifiers and locations and zero byte counts, so callers can receive a job object without any
 * transfer having taken place.
 */
using System;
using Core.Shared.Interfaces.Offloading;

namespace Core.Shared.Utilities.Offloading
{
    public sealed class DummyOffloadJob : IOffloadJob
    {
        public string JobId => string.Empty;
        public string CameraId => string.Empty;
        public string AcquisitionId => string.Empty;
        public OffloadAction OffloadAction => OffloadAction.Offload;
        public string RelativeSourceLocation => string.Empty;
        public string AbsoluteSourceLocation => string.Empty;
        public string RelativeTargetLocation => string.Empty;
        public string AbsoluteTargetLocation => string.Empty;
        public long SizeInBytes => 0;
        public long TotalBytesToOffload => 0;
        public long BytesOffloaded => 0;
        public OffloadStatus Status => OffloadStatus.Finished;
        public DateTime CreatedAtUtc { get; }
        public DateTime StartedAtUtc { get; }
        public DateTime CompletedAtUtc { get; }
        public string FailureReason => string.Empty;
        public bool IsCompleted => true;

        public DummyOffloadJob()
        {
            // All three timestamps share one reading of the clock, so the job appears created,
            // started and completed at the same instant.
            CreatedAtUtc = StartedAtUtc = CompletedAtUtc = DateTime.UtcNow;
        }

        public void Refresh()
        {
        }
    }
}
