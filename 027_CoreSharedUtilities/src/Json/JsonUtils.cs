using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using Core.Shared.Utilities.Extensions;

namespace Core.Shared.Utilities.Json
{
    /// <summary>
    /// A static utility class with json extension methods.
    /// </summary>
    public static class JsonUtils
    {
        /// <summary>
        /// Serializes an instance and saves it as a .json file.
        /// </summary>
        /// <param name="instance">The instance that must be saved.</param>
        /// <param name="fileName">The path (including filename and .json extenstion)</param>
        public static Task<bool> SaveJsonAsync(this object instance, string fileName)
        {
            // Runs on the thread pool. Any failure, such as a bad path or a serialization error,
            // returns false instead of throwing. An existing file is overwritten, and enums are
            // written as names.
            return Task.Run(() =>
            {
                try
                {
                    var serializerSettings = new JsonSerializerSettings();
                    serializerSettings.Converters.Add(new StringEnumConverter());
                    System.IO.File.WriteAllText(fileName, JsonConvert.SerializeObject(instance, Formatting.Indented, serializerSettings));
                    return true;
                }
                catch
                {
                    return false;
                }
            });
        }

        /// <summary>
        /// Serializes an object to HTTP JSON format (enums as strings, etc...).
        /// </summary>
        public static string SerializeObjectToHttpJson(this object value)
        {
            return JsonConvert.SerializeObject(value, HttpSerializerSettings);
        }

        /// <summary>
        /// Deserializes a HTTP JSON string back into an object (enums as strings, etc...).
        /// </summary>
        public static TOutput DeserializeObjectFromHttpJson<TOutput>(this string json)
        {
            return JsonConvert.DeserializeObject<TOutput>(json, HttpSerializerSettings);
        }

        /// <summary>
        /// The key match ignores case, and a missing key gives default(T). A present value that
        /// cannot convert to T throws.
        /// </summary>
        public static T GetJsonValue<T>(this JObject jObject, string key)
        {
            T value = default(T);
            if (!jObject.TryGetValue(key, System.StringComparison.OrdinalIgnoreCase, out var item))
            {
                return value;
            }

            value = item.Value<T>();
            return value;
        }

        /// <summary>
        /// Indented, camelCase names, enums as strings, nulls omitted, dates in UTC. Both
        /// directions share these settings, so values round-trip.
        /// </summary>
        private static JsonSerializerSettings HttpSerializerSettings { get; } = new JsonSerializerSettings()
        {
            Formatting = Formatting.Indented,
            DateTimeZoneHandling = DateTimeZoneHandling.Utc,
            ContractResolver = new CamelCasePropertyNamesContractResolver(),
            Converters = new JsonConverter[] { new StringEnumConverter() },
            NullValueHandling = NullValueHandling.Ignore
        };
    }
}
