using System;

namespace Core.Shared.DMPProxies.Exceptions
{
    /// <summary>
    /// The data-management server refused the request (400) or its reply is unusable.
    /// </summary>
    public class DMPBadRequestException : Exception
    {
        public DMPBadRequestException(string message) : base(message)
        {
        }
    }
}
