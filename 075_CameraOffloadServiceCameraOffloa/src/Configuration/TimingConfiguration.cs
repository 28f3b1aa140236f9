using System;

namespace CameraOffloadService.Configuration
{
    /// <summary>
    /// Timing settings of the camera offload service.
    /// </summary>
    public sealed class TimingConfiguration
    {
        /// <summary>
        /// Wait between two attempts of a call to DMP that can be retried.
        /// </summary>
        public TimeSpan DMPRetryInternal { get; set; } = TimeSpan.FromSeconds(10);

        /// <summary>
        /// Time after the first attempt of a call to DMP during which a failure is retried.
        /// </summary>
        public TimeSpan DMPMaximumRetryDuration { get; set; } = TimeSpan.FromMinutes(5);

        /// <summary>
        /// Time-out of a file system check (size, existing target) while offloading a file.
        /// </summary>
        public TimeSpan IoTimeout { get; set; } = TimeSpan.FromSeconds(10);
    }
}
