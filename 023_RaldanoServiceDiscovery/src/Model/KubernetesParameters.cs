/*
 * Wraps the optional Kubernetes resource requirements of a service. A null member is left out of
 * DataContract output.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Raldano.ServiceDiscovery.Model
{
    /// <summary>How a service is run on Kubernetes.</summary>
    [DataContract(Name = "KubernetesParameters")]
    public class KubernetesParameters
    {
        /// <summary>
        /// The requirements object is stored by reference, so later changes to it show here.
        /// </summary>
        public KubernetesParameters(KubernetesResourceRequirements resourceRequirements = default(KubernetesResourceRequirements))
        {
            ResourceRequirements = resourceRequirements;
        }

        [DataMember(Name = "resourceRequirements", EmitDefaultValue = false)]
        [JsonProperty("resourceRequirements")]
        public KubernetesResourceRequirements ResourceRequirements { get; set; }
    }
}
