/*
 * One JSON Patch operation, written with the lowercase names op, path and value.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ToolReadiness.Client.JsonPatch
{
    public sealed class JsonPatchOperation
    {
        [JsonProperty("op")]
        public string Op { get; set; }

        [JsonProperty("path")]
        public string Path { get; set; }

        /// <summary>
        /// Left out of the JSON when null, since operations such as remove carry no value.
        /// </summary>
        [JsonProperty("value", NullValueHandling = NullValueHandling.Ignore)]
        public JToken Value { get; set; }
    }
}
