using Newtonsoft.Json;

namespace MLWS.Models
{
    /// <summary>
    /// A model for inference; IsLicensed is set by the client.
    /// </summary>
    public class Model
    {
        public string Name { get; set; }
        public string OutputType { get; set; }
        public bool IsFactoryModel { get; set; }
        public bool IsPromoted { get; set; }
        public bool IsLicensed { get; set; }
        [JsonIgnore]
        public DeviceClass DeviceClass { get; set; }
    }
}
