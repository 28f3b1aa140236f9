/*
 * Builds OAuth token requests and turns their replies into token managers. The static Create
 * methods build the form fields of each grant, and a derived class passes them, with headers, to
 * one of the two protected Post methods. Both Post methods share PostAsync, which sends the form,
 * reads the reply as JSON and returns either a TokenManager or a failure in a Result. The only
 * difference between the two is whether a refresh token is read from the reply.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Core.Shared.Utilities.Extensions;
using Core.Shared.Utilities.FileAndDisk;
using Core.Shared.Utilities.Interfaces;
using Core.Shared.Utilities.Interfaces.Services;
using Core.Shared.Utilities.Tokens;
using Newtonsoft.Json.Linq;

namespace Core.Shared.Utilities.Services
{
    /// <summary>
    /// Token requests of the OAuth 2.0 password, client-credentials and refresh grants, posted as
    /// form data. A refused request fails with the server's error description; a failed transport
    /// or a server error may be retried.
    /// </summary>
    public abstract class OauthServiceBase
    {
        protected HttpClient HttpClient { get; }

        protected AuthConfig Config { get; }

        /// <summary>
        /// These headers are static and shared by every instance. They ask for a JSON reply and are
        /// meant to be passed as the headers argument of the Post methods.
        /// </summary>
        protected static IReadOnlyDictionary<string, string> OAuthRequestHeaders { get; } = new Dictionary<string, string>
        {
            { "Accept", FileFormat.Json.ToContentType() }
        };

        protected OauthServiceBase(HttpClient httpClient, AuthConfig config)
        {
            HttpClient = httpClient.ThrowWhenNull(nameof(httpClient));
            Config = config.ThrowWhenNull(nameof(config));
        }

        /// <summary>
        /// Password grant: client_id, username and password all travel as form fields in the
        /// request body.
        /// </summary>
        public static IDictionary<string, string> CreateLoginParameters(string clientId, string username, string password) =>
            new Dictionary<string, string>
            {
                { "grant_type", "password" },
                { "client_id", clientId },
                { "username", username },
                { "password", password }
            };

        /// <summary>
        /// Client-credentials grant: the client secret is sent as a form field in the body.
        /// </summary>
        public static IDictionary<string, string> CreateLoginParameters(string clientId, string clientSecret) =>
            new Dictionary<string, string>
            {
                { "grant_type", "client_credentials" },
                { "client_id", clientId },
                { "client_secret", clientSecret }
            };

        /// <summary>
        /// If these fields are posted through PostForClientSecretAsync, any new refresh token in
        /// the reply is dropped, because that path reads the access token only.
        /// </summary>
        public static IDictionary<string, string> CreateRefreshParameters(string clientId, string refreshToken) =>
            new Dictionary<string, string>
            {
                { "grant_type", "refresh_token" },
                { "client_id", clientId },
                { "refresh_token", refreshToken }
            };

        /// <summary>
        /// The answer carries an access and a refresh token.
        /// </summary>
        protected Task<Result<ITokenManager>> PostForUserNamePasswordAsync(string url, IDictionary<string, string> parameters,
                                                                          IReadOnlyDictionary<string, string> headers) =>
            PostAsync(url, parameters, headers, true);

        /// <summary>
        /// The answer carries an access token only.
        /// </summary>
        protected Task<Result<ITokenManager>> PostForClientSecretAsync(string url, IDictionary<string, string> parameters,
                                                                      IReadOnlyDictionary<string, string> headers) =>
            PostAsync(url, parameters, headers, false);

        private async Task<Result<ITokenManager>> PostAsync(string url, IDictionary<string, string> parameters,
                                                            IReadOnlyDictionary<string, string> headers, bool withRefreshToken)
        {
            try
            {
                // The request here and the response below are both disposed on every return path,
                // including the early failure returns.
                using (var request = new HttpRequestMessage(HttpMethod.Post, url) { Content = new FormUrlEncodedContent(parameters) })
                {
                    foreach (var header in headers)
                    {
                        // TryAddWithoutValidation skips format checks. It returns false instead of
                        // throwing for content headers such as Content-Type, so such an entry is
                        // silently not sent.
                        request.Headers.TryAddWithoutValidation(header.Key, header.Value);
                    }

                    // No cancellation token is passed, so only the HttpClient's own Timeout
                    // applies. A timeout surfaces as TaskCanceledException, which the catch below
                    // does not take, so it reaches the caller.
                    using (var response = await HttpClient.SendAsync(request))
                    {
                        var body = await response.Content.ReadAsStringAsync();
                        // A blank body, or one not starting with '{' (an HTML error page, say),
                        // becomes an empty object. The field lookups below then yield null instead
                        // of throwing.
                        var json = string.IsNullOrWhiteSpace(body) || !body.TrimStart().StartsWith("{") ? new JObject() : JObject.Parse(body);
                        if (!response.IsSuccessStatusCode)
                        {
                            // The message is taken from error_description first, then error, then
                            // the status. A 401 without a JSON body gives "401 Unauthorized".
                            var error = (string)json["error_description"] ?? (string)json["error"] ?? $"{(int)response.StatusCode} {response.ReasonPhrase}";
                            // The flag is true only for statuses of 500 and above. So a 503 is
                            // marked retryable, while a 400 or 401 is not.
                            return Result.Fail<ITokenManager>(error, (int)response.StatusCode >= 500);
                        }

                        var accessToken = (string)json["access_token"];
                        // A 2xx reply without access_token is still a failure. A TokenManager with
                        // an empty access token would report itself unauthorized.
                        if (string.IsNullOrEmpty(accessToken))
                        {
                            return Result.Fail<ITokenManager>("The token response holds no access token.");
                        }

                        // Casting an absent field to int? gives null, so a missing expiry becomes
                        // a lifetime of 0. Without withRefreshToken, or without refresh_token in
                        // the reply, the refresh token is Token.Empty.
                        var refreshToken = withRefreshToken && json["refresh_token"] != null
                            ? new Token((string)json["refresh_token"], (int?)json["refresh_expires_in"] ?? 0)
                            : Token.Empty;
                        return Result.Ok<ITokenManager>(new TokenManager(new Token(accessToken, (int?)json["expires_in"] ?? 0), refreshToken));
                    }
                }
            }
            catch (HttpRequestException e)
            {
                // Transport failures such as an unreachable host become a retryable failed Result
                // instead of an exception.
                return Result.Fail<ITokenManager>(e.Message, true);
            }
        }
    }
}
