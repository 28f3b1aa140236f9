/*
 * Exposes a refresh token string, separate from IDMPAuthentication.
 */
namespace Core.Shared.DMPProxies.Interfaces
{
    public interface IDMPAuthenticationAdvanced
    {
        string RefreshToken { get; }
    }
}
