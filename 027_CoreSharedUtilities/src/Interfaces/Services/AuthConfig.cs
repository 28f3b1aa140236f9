/*
 * Holds the client identifier and the authorization address used for authentication.
 */
namespace Core.Shared.Utilities.Interfaces.Services
{
    public class AuthConfig
    {
        public string ClientId { get; set; }

        public string AuthorizationUrl { get; set; }
    }
}
