/*
 * Gives the wire shape of a product deployed on a machine, readable by Newtonsoft through
 * JsonProperty and by DataContract serialization through DataMember. Every member is a nullable
 * string or list. With EmitDefaultValue false, DataContract output leaves null members out
 * entirely. Installed services nest as InstalledServiceData, each with its own logger and tags.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Raldano.ServiceDiscovery.Model
{
    /// <summary>A product deployed on a machine, with the services it installs.</summary>
    [DataContract(Name = "InstalledProductData")]
    public class InstalledProductData
    {
        /// <summary>
        /// Every parameter is optional and defaults to null. The lists are stored by reference, not
        /// copied, so later changes to the caller's list show here.
        /// </summary>
        public InstalledProductData(string deploymentId = default(string), string productName = default(string), string machineId = default(string),
            string installationType = default(string), string configurationName = default(string), string hostName = default(string),
            string installationTime = default(string), List<InstalledServiceData> services = default(List<InstalledServiceData>),
            string loggerConfiguration = default(string), List<string> tags = default(List<string>))
        {
            // Values are stored exactly as given, with no check for empty or missing identifiers.
            DeploymentId = deploymentId;
            ProductName = productName;
            MachineId = machineId;
            InstallationType = installationType;
            ConfigurationName = configurationName;
            HostName = hostName;
            // The installation time stays as text; nothing here parses or validates its format.
            InstallationTime = installationTime;
            Services = services;
            LoggerConfiguration = loggerConfiguration;
            Tags = tags;
        }

        /// <summary>
        /// Together with ProductName and MachineId, this identifies the deployment as the service
        /// discovery sends it.
        /// </summary>
        [DataMember(Name = "deploymentId", EmitDefaultValue = false)]
        [JsonProperty("deploymentId")]
        public string DeploymentId { get; set; }

        [DataMember(Name = "productName", EmitDefaultValue = false)]
        [JsonProperty("productName")]
        public string ProductName { get; set; }

        [DataMember(Name = "machineId", EmitDefaultValue = false)]
        [JsonProperty("machineId")]
        public string MachineId { get; set; }

        [DataMember(Name = "installationType", EmitDefaultValue = false)]
        [JsonProperty("installationType")]
        public string InstallationType { get; set; }

        [DataMember(Name = "configurationName", EmitDefaultValue = false)]
        [JsonProperty("configurationName")]
        public string ConfigurationName { get; set; }

        [DataMember(Name = "hostName", EmitDefaultValue = false)]
        [JsonProperty("hostName")]
        public string HostName { get; set; }

        [DataMember(Name = "installationTime", EmitDefaultValue = false)]
        [JsonProperty("installationTime")]
        public string InstallationTime { get; set; }

        /// <summary>
        /// Null when the JSON has no "services" member, so callers must check before iterating.
        /// </summary>
        [DataMember(Name = "services", EmitDefaultValue = false)]
        [JsonProperty("services")]
        public List<InstalledServiceData> Services { get; set; }

        /// <summary>
        /// The logger configuration is carried as one opaque string, separate from each service's
        /// own LoggerData.
        /// </summary>
        [DataMember(Name = "loggerConfiguration", EmitDefaultValue = false)]
        [JsonProperty("loggerConfiguration")]
        public string LoggerConfiguration { get; set; }

        /// <summary>
        /// Tags are free strings, kept in the order received, and duplicates are not removed.
        /// </summary>
        [DataMember(Name = "tags", EmitDefaultValue = false)]
        [JsonProperty("tags")]
        public List<string> Tags { get; set; }
    }
}
