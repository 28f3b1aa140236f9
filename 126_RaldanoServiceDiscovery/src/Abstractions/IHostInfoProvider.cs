/*
 * Declares the machine-name, environment-variable and DNS-name lookups that HostInfoProvider
 * implements.
 */
namespace Raldano.ServiceDiscovery.Abstractions
{
	public interface IHostInfoProvider
	{
		string GetMachineName();
		string GetEnvironmentVariableValue(string variableName);
		string LookupDnsName(string hostName);
	}
}
