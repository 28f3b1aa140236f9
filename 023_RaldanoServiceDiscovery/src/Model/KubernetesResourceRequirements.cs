/*
 * Carries the requests and limits for memory and CPU as plain text, such as "512Mi" or "500m",
 * with no parsing or check that a limit is not below its request. Each of the four is left out of
 * DataContract output when null.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Raldano.ServiceDiscovery.Model
{
    /// <summary>The memory and CPU that a service requests and is limited to when run on Kubernetes.</summary>
    [DataContract(Name = "KubernetesResourceRequirements")]
    public class KubernetesResourceRequirements
    {
        /// <summary>
        /// All four parameters are optional and default to null, so any subset may be given.
        /// </summary>
        public KubernetesResourceRequirements(string requestedMemory = default(string), string requestedCpu = default(string),
            string limitMemory = default(string), string limitCpu = default(string))
        {
            RequestedMemory = requestedMemory;
            RequestedCpu = requestedCpu;
            LimitMemory = limitMemory;
            LimitCpu = limitCpu;
        }

        [DataMember(Name = "requestedMemory", EmitDefaultValue = false)]
        [JsonProperty("requestedMemory")]
        public string RequestedMemory { get; set; }

        [DataMember(Name = "requestedCpu", EmitDefaultValue = false)]
        [JsonProperty("requestedCpu")]
        public string RequestedCpu { get; set; }

        [DataMember(Name = "limitMemory", EmitDefaultValue = false)]
        [JsonProperty("limitMemory")]
        public string LimitMemory { get; set; }

        [DataMember(Name = "limitCpu", EmitDefaultValue = false)]
        [JsonProperty("limitCpu")]
        public string LimitCpu { get; set; }
    }
}
