/*
 * Lets the JWT library parse and write JSON through Newtonsoft.Json, so payload classes can use
 * JsonProperty names; null values are left out when serializing.
 */
using Jose;
using Newtonsoft.Json;

namespace Core.Shared.Utilities.Tokens
{
    class JwtJsonMapper : IJsonMapper
    {
        private readonly JsonSerializerSettings _serializerSettings;

        public JwtJsonMapper()
        {
            _serializerSettings = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                Formatting = Formatting.Indented
            };
        }


        public string Serialize(object obj)
        {
            return JsonConvert.SerializeObject(obj, _serializerSettings);
        }

        public T Parse<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json, _serializerSettings);
        }
    }
}
