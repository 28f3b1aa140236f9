using System;

namespace Raldano.ServiceDiscovery.Exceptions
{
    /// <summary>The service discovery could not do what was asked of it.</summary>
    public class ServiceDiscoveryException : Exception
    {
        public ServiceDiscoveryException(string message)
            : base(message)
        {
        }

        public ServiceDiscoveryException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
