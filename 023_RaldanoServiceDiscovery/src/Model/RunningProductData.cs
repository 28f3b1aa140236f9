/*
 * Gives the wire shape of one run of a deployed product, identified by deployment, product,
 * machine and run ID, with its state, start time and running services. Status is a nullable
 * ProductState, so a run without a reported state keeps null instead of the first enum member.
 * Nulls are left out of DataContract output.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Raldano.ServiceDiscovery.Model
{
    /// <summary>A run of a deployed product on a machine, with its running services.</summary>
    [DataContract(Name = "RunningProductData")]
    public class RunningProductData
    {
        /// <summary>
        /// Every parameter is optional and defaults to null; the lists are stored by reference.
        /// </summary>
        public RunningProductData(string deploymentId = default(string), string productName = default(string), string machineId = default(string),
            string runId = default(string), ProductState? status = default(ProductState?), List<RunningServiceData> services = default(List<RunningServiceData>),
            string startTime = default(string))
        {
            DeploymentId = deploymentId;
            ProductName = productName;
            MachineId = machineId;
            RunId = runId;
            Status = status;
            Services = services;
            StartTime = startTime;
        }

        [DataMember(Name = "deploymentId", EmitDefaultValue = false)]
        [JsonProperty("deploymentId")]
        public string DeploymentId { get; set; }

        [DataMember(Name = "productName", EmitDefaultValue = false)]
        [JsonProperty("productName")]
        public string ProductName { get; set; }

        [DataMember(Name = "machineId", EmitDefaultValue = false)]
        [JsonProperty("machineId")]
        public string MachineId { get; set; }

        [DataMember(Name = "runId", EmitDefaultValue = false)]
        [JsonProperty("runId")]
        public string RunId { get; set; }

        /// <summary>
        /// Being nullable, Status distinguishes "not sent" from any ProductState value.
        /// </summary>
        [DataMember(Name = "status", EmitDefaultValue = false)]
        [JsonProperty("status")]
        public ProductState? Status { get; set; }

        /// <summary>
        /// Null when the JSON has no "services" member.
        /// </summary>
        [DataMember(Name = "services", EmitDefaultValue = false)]
        [JsonProperty("services")]
        public List<RunningServiceData> Services { get; set; }

        /// <summary>
        /// The start time stays as text; nothing here parses it.
        /// </summary>
        [DataMember(Name = "startTime", EmitDefaultValue = false)]
        [JsonProperty("startTime")]
        public string StartTime { get; set; }
    }
}
