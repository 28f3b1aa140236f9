using System;

namespace CameraOffloadService.Interfaces.Generic
{
    /// <summary>
    /// Data model with information about a run.
    /// </summary>
    public class RunModel
    {
        /// <summary>
        /// Get the id given by the provider module to the run.
        /// </summary>
        public string ProviderId { get; set; }

        /// <summary>
        /// Get the id given by the provider module to the session.
        /// </summary>
        /// <remarks>The CameraOffloadService assumes sessions are critical resources</remarks>
        public string SessionId { get; set; }

        /// <summary>
        /// Get the total bytes offloaded by all jobs triggered as part of this run.
        /// </summary>
        public ulong BytesOffloaded { get; set; }

        /// <summary>
        /// Get the total time spent offloading.
        /// </summary>
        public TimeSpan TimeSpentOffloading { get; set; }

        /// <summary>
        /// Get the average offloaded bytes per second.
        /// </summary>
        public uint AverageOffloadedBytesPerSecond { get { return GetAverageOffloadedBytesPerSecond(TimeSpentOffloading, BytesOffloaded); } }


        /// <summary>
        /// Get the time the run started (in UTC).
        /// </summary>
        public DateTime StartedAtUtc { get; set; }

        /// <summary>
        /// Get the time the run stopped (in UTC).
        /// </summary>
        public DateTime StoppedAtUtc { get; set; }

        /// <summary>
        /// Get the time at which this run was last updated (in UTC).
        /// </summary>
        public DateTime LastUpdatedAtUtc { get; set; }


        /// <summary>
        /// Get the average offloaded bytes per second based on the time spent offloading and the bytes offloaded.
        /// </summary>
        /// <param name="timeSpentOffloading">Tiem spent offloading.</param>
        /// <param name="bytesOffloaded">Bytes offloaded.</param>
        /// <returns>the average offloaded bytes per second.</returns>
        public static uint GetAverageOffloadedBytesPerSecond(TimeSpan timeSpentOffloading, ulong bytesOffloaded)
        {
            // A zero or negative time gives 0 instead of dividing by zero. For example, 1,000,000
            // bytes over 2.5 s gives 400,000 B/s. The result is cast to uint, so rates above
            // uint.MaxValue (about 4.29 GB/s) do not fit in the returned value.
            return timeSpentOffloading > TimeSpan.Zero ? (uint)((double)bytesOffloaded / timeSpentOffloading.TotalSeconds) : 0;
        }
    }
}
