using System;
using System.Net;

namespace Raldano.ServiceDiscovery.Abstractions
{
    /// <summary>
    /// A provider that wraps retrieving host information like the environment machine name, environment variables, etc
    /// </summary>
    internal class HostInfoProvider : IHostInfoProvider
    {
        /// <summary>
        /// Retrieves environment machine name
        /// </summary>
        /// <returns>Machine name</returns>
        public string GetMachineName()
        {
            // This is the local NetBIOS-style name, not a DNS-qualified one. On Windows it can be
            // shortened, for example to 15 characters.
            return Environment.MachineName;
        }

        /// <summary>
        /// Retrieves a string value of an environment variable
        /// </summary>
        /// <param name="variableName">The name of an environment variable, data is retrieved from</param>
        /// <returns>String value of an environment variable</returns>
        public string GetEnvironmentVariableValue(string variableName)
        {
            // The null check is done here so the argument error names this method's parameter.
            if (variableName == null)
            {
                // Null is rejected outright, while an unset variable is not an error and is
                // returned as null.
                throw new ArgumentNullException(nameof(variableName));
            }

            // Returns null when the variable is not defined; callers must handle that rather than
            // expect an empty string.
            return Environment.GetEnvironmentVariable(variableName);
        }

        /// <summary>
        /// Attempts to find the machine name corresponding to the input string
        /// </summary>
        /// <param name="hostName">Input name</param>
        public string LookupDnsName(string hostName)
        {
            // The check here gives the same argument error on every runtime, before any network
            // lookup is attempted.
            if (hostName == null)
            {
                // Only null is rejected here; an empty or unresolvable name is passed on to the
                // resolver.
                throw new ArgumentNullException(nameof(hostName));
            }

            // This may block on a network lookup and throws a SocketException if the name cannot
            // be resolved. An IP string triggers a reverse lookup, so the returned name can differ
            // from the input.
            return Dns.GetHostEntry(hostName).HostName;
        }
    }
}
