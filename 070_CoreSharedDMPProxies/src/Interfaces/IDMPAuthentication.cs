using System.Threading.Tasks;

namespace Core.Shared.DMPProxies.Interfaces
{
    /// <summary>
    /// Signs a user in at the DMP server and keeps the access token.
    /// </summary>
    public interface IDMPAuthentication
    {
        string AccessToken { get; }
        IDMPAuthenticationEvents Events { get; }
        Task<bool> LoginAsync(string userName, string password);
        Task LogoutAsync();
        Task RefreshAsync();
    }
}
