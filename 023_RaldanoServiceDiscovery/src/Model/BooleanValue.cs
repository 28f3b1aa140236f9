using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Raldano.ServiceDiscovery.Model
{
    /// <summary>A single flag, as the service discovery sends and receives it.</summary>
    [DataContract(Name = "BooleanValue")]
    public class BooleanValue
    {
        public BooleanValue(bool value = default(bool))
        {
            Value = value;
        }

        [DataMember(Name = "value")]
        [JsonProperty("value")]
        public bool Value { get; set; }
    }
}
