using System;

namespace Raldano.ServiceDiscovery.Exceptions
{
    /// <summary>The machine identifier could not be resolved from the host name.</summary>
    public class MachineIdResolutionException : ServiceDiscoveryException
    {
        public MachineIdResolutionException(string hostName, Exception innerException)
            : base($"Cannot resolve the machine ID from host name '{hostName}'. {innerException.Message}", innerException)
        {
            HostName = hostName;
        }

        public string HostName { get; }
    }
}
