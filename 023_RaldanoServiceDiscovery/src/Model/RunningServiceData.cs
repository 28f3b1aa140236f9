/*
 * Gives the wire shape of one service within a running product: name, state, execution ID, network
 * name, heartbeat period, tags, interfaces and two address lists. BindingAddresses and Addresses
 * are separate lists of Address, kept as received with no check that either is non-empty. String
 * and list members are left out of DataContract output when null.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Raldano.ServiceDiscovery.Model
{
    /// <summary>A service of a running product: its state and the addresses it listens on and is reached at.</summary>
    [DataContract(Name = "RunningServiceData")]
    public class RunningServiceData
    {
        /// <summary>
        /// Every parameter is optional; references default to null and HeartbeatPeriod to 0.
        /// </summary>
        public RunningServiceData(string name = default(string), ServiceState? status = default(ServiceState?), string executionId = default(string),
            string networkName = default(string), List<Address> bindingAddresses = default(List<Address>), List<Address> addresses = default(List<Address>),
            int heartbeatPeriod = default(int), List<string> tags = default(List<string>), List<string> interfaces = default(List<string>))
        {
            Name = name;
            Status = status;
            ExecutionId = executionId;
            NetworkName = networkName;
            BindingAddresses = bindingAddresses;
            Addresses = addresses;
            HeartbeatPeriod = heartbeatPeriod;
            Tags = tags;
            Interfaces = interfaces;
        }

        [DataMember(Name = "name", EmitDefaultValue = false)]
        [JsonProperty("name")]
        public string Name { get; set; }

        /// <summary>
        /// Nullable, so a service with no reported state keeps null instead of the first
        /// ServiceState member.
        /// </summary>
        [DataMember(Name = "status", EmitDefaultValue = false)]
        [JsonProperty("status")]
        public ServiceState? Status { get; set; }

        [DataMember(Name = "executionId", EmitDefaultValue = false)]
        [JsonProperty("executionId")]
        public string ExecutionId { get; set; }

        [DataMember(Name = "networkName", EmitDefaultValue = false)]
        [JsonProperty("networkName")]
        public string NetworkName { get; set; }

        /// <summary>
        /// Both lists may be null or empty; nothing here picks one address or falls back from one
        /// list to the other.
        /// </summary>
        [DataMember(Name = "bindingAddresses", EmitDefaultValue = false)]
        [JsonProperty("bindingAddresses")]
        public List<Address> BindingAddresses { get; set; }

        [DataMember(Name = "addresses", EmitDefaultValue = false)]
        [JsonProperty("addresses")]
        public List<Address> Addresses { get; set; }

        /// <summary>
        /// This member has no EmitDefaultValue false, so DataContract output always writes it,
        /// including 0.
        /// </summary>
        [DataMember(Name = "heartbeatPeriod")]
        [JsonProperty("heartbeatPeriod")]
        public int HeartbeatPeriod { get; set; }

        [DataMember(Name = "tags", EmitDefaultValue = false)]
        [JsonProperty("tags")]
        public List<string> Tags { get; set; }

        [DataMember(Name = "interfaces", EmitDefaultValue = false)]
        [JsonProperty("interfaces")]
        public List<string> Interfaces { get; set; }
    }
}
