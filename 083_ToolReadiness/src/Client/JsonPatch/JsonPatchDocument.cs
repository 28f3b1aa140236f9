/*
 * Holds an ordered list of JSON Patch operations and converts it to and from a JSON array with
 * Newtonsoft.Json.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ToolReadiness.Client.JsonPatch
{
    /// <summary>
    /// Its JSON form is the array of operations.
    /// </summary>
    public sealed class JsonPatchDocument<T> : IJsonPatchDocument<T>
    {
        public IList<JsonPatchOperation> Operations { get; } = new List<JsonPatchOperation>();

        /// <summary>
        /// Writes a bare array such as [{"op":"replace","path":"/a","value":1}], leaving out value
        /// when it is null.
        /// </summary>
        public string ToJson() => JsonConvert.SerializeObject(Operations);

        public static JsonPatchDocument<T> FromJson(string json)
        {
            var document = new JsonPatchDocument<T>();
            // A JSON null deserializes to a null list, and the fallback turns it into an empty
            // document. Operations has no setter, so the list is filled one operation at a time.
            foreach (var operation in JsonConvert.DeserializeObject<List<JsonPatchOperation>>(json) ?? new List<JsonPatchOperation>())
            {
                document.Operations.Add(operation);
            }

            return document;
        }
    }
}
