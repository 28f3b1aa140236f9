/*
 * Gives the wire shape of one service of a deployed product: its configuration text, how it is run
 * (binary path or image name), its timings, its logger, its tags and the interfaces it offers.
 * String and list members are nullable, and DataContract output leaves them out when null.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Raldano.ServiceDiscovery.Model
{
    /// <summary>A service of a deployed product: its configuration, how it is run and what it offers.</summary>
    [DataContract(Name = "InstalledServiceData")]
    public class InstalledServiceData
    {
        /// <summary>
        /// Every parameter is optional; the strings and lists default to null and both ints to 0.
        /// </summary>
        public InstalledServiceData(string name = default(string), string configuration = default(string), string executionType = default(string),
            string binaryPath = default(string), string imageName = default(string), int heartbeatPeriod = default(int), int startupTimeout = default(int),
            LoggerData logger = default(LoggerData), List<string> tags = default(List<string>), List<string> interfaces = default(List<string>))
        {
            Name = name;
            Configuration = configuration;
            ExecutionType = executionType;
            BinaryPath = binaryPath;
            ImageName = imageName;
            // Neither int is checked, so 0 or a negative value passes through unchanged.
            HeartbeatPeriod = heartbeatPeriod;
            StartupTimeout = startupTimeout;
            Logger = logger;
            Tags = tags;
            Interfaces = interfaces;
        }

        [DataMember(Name = "name", EmitDefaultValue = false)]
        [JsonProperty("name")]
        public string Name { get; set; }

        [DataMember(Name = "configuration", EmitDefaultValue = false)]
        [JsonProperty("configuration")]
        public string Configuration { get; set; }

        [DataMember(Name = "executionType", EmitDefaultValue = false)]
        [JsonProperty("executionType")]
        public string ExecutionType { get; set; }

        [DataMember(Name = "binaryPath", EmitDefaultValue = false)]
        [JsonProperty("binaryPath")]
        public string BinaryPath { get; set; }

        [DataMember(Name = "imageName", EmitDefaultValue = false)]
        [JsonProperty("imageName")]
        public string ImageName { get; set; }

        /// <summary>
        /// This member has no EmitDefaultValue false, so DataContract output writes it even when 0.
        /// The unit is not fixed by this class.
        /// </summary>
        [DataMember(Name = "heartbeatPeriod")]
        [JsonProperty("heartbeatPeriod")]
        public int HeartbeatPeriod { get; set; }

        /// <summary>
        /// Also always written, including 0, which cannot be told apart from a value that was never
        /// set.
        /// </summary>
        [DataMember(Name = "startupTimeout")]
        [JsonProperty("startupTimeout")]
        public int StartupTimeout { get; set; }

        /// <summary>
        /// Null when the service names no logger; otherwise it nests a kind and an Address.
        /// </summary>
        [DataMember(Name = "logger", EmitDefaultValue = false)]
        [JsonProperty("logger")]
        public LoggerData Logger { get; set; }

        [DataMember(Name = "tags", EmitDefaultValue = false)]
        [JsonProperty("tags")]
        public List<string> Tags { get; set; }

        /// <summary>
        /// The interfaces are kept as plain strings in the order received, with no lookup or check
        /// here.
        /// </summary>
        [DataMember(Name = "interfaces", EmitDefaultValue = false)]
        [JsonProperty("interfaces")]
        public List<string> Interfaces { get; set; }
    }
}
