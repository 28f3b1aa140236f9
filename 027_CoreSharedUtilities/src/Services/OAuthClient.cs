/*
 * Obtains OAuth tokens from the configured authorization URL by password, client-secret or
 * refresh-token grant, posting parameters built by the base class together with its OAuth request
 * headers.
 */
using System.Net.Http;
using System.Net.Http.Headers;
using Core.Shared.Utilities.Interfaces;
using Newtonsoft.Json;
using System.Threading.Tasks;
using Core.Shared.Utilities.Interfaces.Services;
using Core.Shared.Utilities.Tokens;

namespace Core.Shared.Utilities.Services
{
    public class OAuthClient : OauthServiceBase, IOAuthClient
    {
        /// <summary>
        /// Starts as the unauthorized manager; within this class only Revoke assigns it, and it
        /// sets it back to that same instance.
        /// </summary>
        public ITokenManager TokenManager { get; private set; } = UnAuthorizedTokenManager.Instance;

        public OAuthClient(HttpClient httpClient, AuthConfig config) : base(httpClient, config)
        {
        }

        public async Task<Result<ITokenManager>> GetAccessTokenAsync(string username, string password)
        {
            var loginParameters = OauthServiceBase.CreateLoginParameters(Config.ClientId, username, password);
            return await PostForUserNamePasswordAsync(Config.AuthorizationUrl, loginParameters, OAuthRequestHeaders);
        }

        public async Task<Result<ITokenManager>> GetAccessTokenAsync(string clientSecret)
        {
            var loginParameters = OauthServiceBase.CreateLoginParameters(Config.ClientId, clientSecret);
            return await PostForClientSecretAsync(Config.AuthorizationUrl, loginParameters, OAuthRequestHeaders);
        }

        public async Task<Result<ITokenManager>> RefreshAccessTokenAsync(string refreshToken)
        {
            // The client id comes from the refresh token's azp claim; when the token can't be
            // parsed or lacks that claim, GetClientId gives null and the configured ClientId is
            // used instead.
            var clientId = TokensUtils.GetClientId(refreshToken);
            clientId = string.IsNullOrEmpty(clientId) ? Config.ClientId : clientId;
            var loginParameters = OauthServiceBase.CreateRefreshParameters(clientId, refreshToken);
            return await PostForUserNamePasswordAsync(Config.AuthorizationUrl, loginParameters, OAuthRequestHeaders);
        }

        public Task Revoke()
        {
            // Revoking is local only: no request is sent, and an already completed task is
            // returned.
            TokenManager = UnAuthorizedTokenManager.Instance;
            return Task.CompletedTask;
        }
    }
}
