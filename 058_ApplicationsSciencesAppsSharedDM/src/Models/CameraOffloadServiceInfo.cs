using System.Collections.Generic;

namespace Applications.SciencesAppsShared.DMP.BusinessLogic.Models
{

    /// <summary>
    /// Service description that comes with the camera offload service; every member has a public
    /// setter, so nothing is fixed after construction.
    /// </summary>
    public sealed class CameraOffloadServiceInfo
    {
        /// <summary>
        /// CameraOffloadService's data folder path on the host computer's filesystem (not the mapped/proxied path we use when browsing on the UI).
        /// </summary>
        public string RootStoragePath { get; set; }

        /// <summary>
        /// Container names (e.g., “configuration”) to release versions (e.g., “Curie/0.5.2”)
        /// </summary>
        public IReadOnlyDictionary<string, string> Versions { get; set; } = new Dictionary<string, string>();

        /// <summary>
        /// Whether DMP configuration had to be recreated because it wasn't accessible for any reason. If false, then nothing was done or the Offload Service failed before this
        /// could be determined.
        /// </summary>
        public bool ConfigRecreated { get; set; }

        /// <summary>
        /// If the configuration had to be recreated, the exception about why. Otherwise empty.
        /// </summary>
        public string ConfigRecreationReason { get; set; }

        /// <summary>
        /// Starts as an empty dictionary so readers need no null check; a setter can still assign
        /// null, which the type does not guard against.
        /// </summary>
        public IReadOnlyDictionary<string, string> DMPUrls { get; set; } = new Dictionary<string, string>();
    }
}
