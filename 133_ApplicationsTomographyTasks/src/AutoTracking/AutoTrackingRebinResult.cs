using System;
using Rendario.SharedObjects;

namespace Applications.Tomography.Tasks.AutoTracking
{
    /// <summary>
    /// Owns both rebinned images; disposing it disposes each image that is not null.
    /// </summary>
    public sealed class AutoTrackingRebinResult : IDisposable
    {
        /// <summary>
        /// A value of 1 means no rebinning.
        /// </summary>
        public int RebinFactor { get; init; } = 1;

        /// <summary>
        /// Rebinned current image used for finding corrections
        /// </summary>
        public MicroscopeImage TrackingImage { get; init; }

        /// <summary>
        /// Rebinned reference image
        /// </summary>
        public MicroscopeImage ReferenceImage { get; init; }


        public void Dispose()
        {
            TrackingImage?.Dispose();
            ReferenceImage?.Dispose();
        }
    }
}
