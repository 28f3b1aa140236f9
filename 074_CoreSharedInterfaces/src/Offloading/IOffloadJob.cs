/*
 * Describes a single job that schedules, copies, moves, deletes or offloads data for a camera
 * acquisition. It exposes read-only source and target paths in both relative and absolute form,
 * byte progress, status, timestamps and a failure reason. Refresh is the only method the interface
 * declares.
 */
using System;

namespace Core.Shared.Interfaces.Offloading
{
    public interface IOffloadJob
    {
        string JobId { get; }
        string CameraId { get; }
        string AcquisitionId  { get; }
        OffloadAction OffloadAction { get; }
        string RelativeSourceLocation { get; }
        string AbsoluteSourceLocation { get; }
        string RelativeTargetLocation { get; }
        string AbsoluteTargetLocation { get; }
        long SizeInBytes { get; }
        long TotalBytesToOffload { get; }
        long BytesOffloaded { get; }
        OffloadStatus Status { get; }
        DateTime CreatedAtUtc { get; }
        DateTime StartedAtUtc { get; }
        DateTime CompletedAtUtc { get; }
        string FailureReason { get; }
        bool IsCompleted { get; }

        void Refresh();
    }

    /// <summary>
    /// Unknown comes first, so it is the value 0 that any unset field holds.
    /// </summary>
    public enum OffloadAction
    {
        Unknown,
        Schedule,
        Copy,
        Move,
        Delete,
        Offload,
        ThresholdVolatileReached,
        ThresholdVolatileAndThresholdNonVolatileReached
    }

    /// <summary>
    /// Unknown is 0 and so is the default of any unset status.
    /// </summary>
    public enum OffloadStatus
    {
        Unknown,
        Scheduled,
        Running,
        Finished,
        Failed
    }
}
