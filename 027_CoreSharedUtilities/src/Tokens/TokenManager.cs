/*
 * Holds an access token and a refresh token, replacing a null argument with Token.Empty. Because
 * the properties are get-only, neither token is ever null, and IsAuthorized depends only on a
 * non-empty access token value.
 */
using Core.Shared.Utilities.Interfaces.Services;

namespace Core.Shared.Utilities.Tokens
{
    public sealed class TokenManager : ITokenManager
    {
        public bool IsAuthorized => !string.IsNullOrEmpty(AccessToken.Value);

        public Token AccessToken { get; }

        public Token RefreshToken { get; }

        public TokenManager(Token accessToken, Token refreshToken)
        {
            AccessToken = accessToken ?? Token.Empty;
            RefreshToken = refreshToken ?? Token.Empty;
        }
    }
}
