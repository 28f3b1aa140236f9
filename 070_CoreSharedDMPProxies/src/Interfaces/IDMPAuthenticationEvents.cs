using System;

namespace Core.Shared.DMPProxies.Interfaces
{
    public interface IDMPAuthenticationEvents
    {
        /// <summary>Raised with the new access token.</summary>
        event Action<string> GetAccessTokenSucceed;
        /// <summary>Raised with the error message.</summary>
        event Action<string> GetAccessTokenFailed;
    }
}
