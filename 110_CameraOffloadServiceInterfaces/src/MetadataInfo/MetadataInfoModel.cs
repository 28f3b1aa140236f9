using System;
using System.Collections.Generic;

namespace CameraOffloadService.Interfaces.MetadataInfo
{
    /// <summary>
    /// Versions defaults to an empty dictionary, so callers can read it without a null check unless
    /// a setter assigns null.
    /// </summary>
    public sealed class MetadataInfoModel
    {
        /// <summary>
        /// Gets or sets the versions of other services metadata is dependant on
        /// </summary>
        public IReadOnlyDictionary<string, string> Versions { get; set; } = new Dictionary<string, string>();

        /// <summary>
        /// Gets the current service instance up time
        /// </summary>
        public TimeSpan UpTime { get; set; }
    }
}
