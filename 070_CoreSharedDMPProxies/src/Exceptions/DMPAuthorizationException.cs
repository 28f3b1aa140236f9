using System;

namespace Core.Shared.DMPProxies.Exceptions
{
    /// <summary>
    /// The data-management server refused the access token (401 or 403).
    /// </summary>
    public class DMPAuthorizationException : Exception
    {
        public DMPAuthorizationException(string message) : base(message)
        {
        }
    }
}
