using System.Collections.Generic;

namespace CameraOffloadService.Interfaces
{
    /// <summary>
    /// Data model with the configuration of the Camera Offload Service.
    /// </summary>
    public sealed class ConfigurationModel
    {
        /// <summary>
        /// The root storage path of the file server where acquired files will be stored.
        /// </summary>
        public string RootStoragePath { get; set; }

        /// <summary>
        /// Whether a new configuration file has been created or not.
        /// </summary>
        public bool ConfigRecreated { get; set; }

        /// <summary>
        /// The reason why a new configuration file had to be created (in the case ConfigRecreated is <c>true</c>).
        /// </summary>
        public string ConfigRecreationReason { get; set; }

        /// <summary>
        /// The GMS Urls of the DMP's discovered by the closest datacenter service.
        /// </summary>
        public IReadOnlyDictionary<string, string> DMPUrls { get; set; } = new Dictionary<string, string>();
    }
}
