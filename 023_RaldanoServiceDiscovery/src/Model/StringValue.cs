using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Raldano.ServiceDiscovery.Model
{
    /// <summary>A single text value, as the service discovery sends and receives it.</summary>
    [DataContract(Name = "StringValue")]
    public class StringValue
    {
        public StringValue(string value = default(string))
        {
            Value = value;
        }

        [DataMember(Name = "value", EmitDefaultValue = false)]
        [JsonProperty("value")]
        public string Value { get; set; }
    }
}
