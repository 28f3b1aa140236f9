/*
 * Names the kind of logger a service writes to and the Address it is reached at. Both are optional
 * and left out of DataContract output when null.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Raldano.ServiceDiscovery.Model
{
    /// <summary>The logger a service writes to: its kind and where it is reached.</summary>
    [DataContract(Name = "LoggerData")]
    public class LoggerData
    {
        /// <summary>
        /// The Address is stored by reference and not copied.
        /// </summary>
        public LoggerData(string loggerType = default(string), Address address = default(Address))
        {
            LoggerType = loggerType;
            Address = address;
        }

        [DataMember(Name = "loggerType", EmitDefaultValue = false)]
        [JsonProperty("loggerType")]
        public string LoggerType { get; set; }

        [DataMember(Name = "address", EmitDefaultValue = false)]
        [JsonProperty("address")]
        public Address Address { get; set; }
    }
}
