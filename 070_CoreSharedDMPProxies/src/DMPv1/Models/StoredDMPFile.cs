/*
 * Record of a stored file linking an entity, the job that produced it and its storage location.
 * Every property is Required.Always, so Json.NET throws when deserializing a payload that omits
 * any of the five.
 */
using Newtonsoft.Json;
using System;

namespace Core.Shared.DMPProxies.DMPv1.Models
{
    public class StoredDMPFile
    {
        [JsonProperty(Required = Required.Always)]
        public string Id { get; set; }
        [JsonProperty(Required = Required.Always)]
        public int EntityId { get; set; }
        [JsonProperty(Required = Required.Always)]
        public string JobId { get; set; }
        [JsonProperty(Required = Required.Always)]
        public string StorageId { get; set; }
        [JsonProperty(Required = Required.Always)]
        public DateTime CreationDate { get; set; }
    }
}
