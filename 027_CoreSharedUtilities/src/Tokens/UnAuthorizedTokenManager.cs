/*
 * Supplies a single shared token manager that is never authorized. The private constructor makes
 * Instance the only object, so callers can compare against it by reference.
 */
using Core.Shared.Utilities.Interfaces.Services;

namespace Core.Shared.Utilities.Tokens
{
    /// <summary>
    /// No sign-in: both tokens are empty.
    /// </summary>
    public sealed class UnAuthorizedTokenManager : ITokenManager
    {
        public static UnAuthorizedTokenManager Instance { get; } = new UnAuthorizedTokenManager();

        private UnAuthorizedTokenManager()
        {
        }

        public bool IsAuthorized => false;

        public Token AccessToken => Token.Empty;

        public Token RefreshToken => Token.Empty;
    }
}
