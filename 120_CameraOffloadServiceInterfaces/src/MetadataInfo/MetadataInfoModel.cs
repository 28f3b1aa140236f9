using System;
using System.Collections.Generic;

namespace CameraOffloadService.Interfaces.MetadataInfo
{
    /// <summary>
    /// Data model with information about the Metadata Service.
    /// </summary>
    public sealed class MetadataInfoModel
    {
        /// <summary>
        /// Get the up time of the Metadata Service.
        /// </summary>
        public TimeSpan UpTime { get; set; }

        /// <summary>
        /// Get the versions of the Metadata Service.
        /// </summary>
        public IReadOnlyDictionary<string, string> Versions { get; set; } = new Dictionary<string, string>();
    }
}
