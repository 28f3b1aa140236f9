/*
 * Receives the authorized-party claim, azp, when a token payload is parsed.
 */
using Newtonsoft.Json;

namespace Core.Shared.Utilities.Tokens
{
    class TokenPayload
    {
        [JsonProperty("azp")] // token authorized party
        public string AuthorizedParty { get; set; }
    }
}
