using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Raldano.ServiceDiscovery.Model
{
    /// <summary>A single whole number, as the service discovery sends and receives it.</summary>
    [DataContract(Name = "IntegerValue")]
    public class IntegerValue
    {
        public IntegerValue(int value = default(int))
        {
            Value = value;
        }

        [DataMember(Name = "value")]
        [JsonProperty("value")]
        public int Value { get; set; }
    }
}
