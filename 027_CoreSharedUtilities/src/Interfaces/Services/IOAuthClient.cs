/*
 * Declares sign-in by user name and password or by client secret, token refresh and revocation.
 * Each sign-in returns a Result holding a token manager, and a TokenManager property is exposed
 * beside them.
 */
using System.Threading.Tasks;

namespace Core.Shared.Utilities.Interfaces.Services
{
    public interface IOAuthClient
    {
        ITokenManager TokenManager { get; }

        Task<Result<ITokenManager>> GetAccessTokenAsync(string username, string password);

        Task<Result<ITokenManager>> GetAccessTokenAsync(string clientSecret);

        Task<Result<ITokenManager>> RefreshAccessTokenAsync(string refreshToken);

        Task Revoke();
    }
}
