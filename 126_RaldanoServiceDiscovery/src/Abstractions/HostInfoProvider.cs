/*
 * Implements IHostInfoProvider by passing each call straight to Environment or Dns, throwing
 * ArgumentNullException for a null argument before any lookup; LookupDnsName returns the resolved
 * entry's HostName.
 */
using System;
using System.Net;

namespace Raldano.ServiceDiscovery.Abstractions
{
	internal class HostInfoProvider : IHostInfoProvider
	{
		public string GetMachineName()
		{
			return Environment.MachineName;
		}

		public string GetEnvironmentVariableValue(string variableName)
		{
			if (variableName == null)
				throw new ArgumentNullException(nameof(variableName));

			return Environment.GetEnvironmentVariable(variableName);
		}

		public string LookupDnsName(string hostName)
		{
			if (hostName == null)
				throw new ArgumentNullException(nameof(hostName));

			return Dns.GetHostEntry(hostName).HostName;
		}
	}
}
