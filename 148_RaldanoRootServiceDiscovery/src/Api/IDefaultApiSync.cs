/*
 * Blocking counterpart of the asynchronous interface, with the same operations and parameters
 * minus cancellation tokens. Each lookup has a payload-returning form and a WithHttpInfo form
 * returning ApiResponse<T>. It extends the same IApiAccessor, so implementers expose
 * configuration, base path and exception factory here too.
 */
using System.Collections.Generic;
using Raldano.RootServiceDiscovery.Client;
using Raldano.RootServiceDiscovery.Model;

namespace Raldano.RootServiceDiscovery.Api;

public interface IDefaultApiSync : IApiAccessor
{
	/// <summary>
	/// Returns void, so a caller that wants the reply status must use CheckHealthWithHttpInfo.
	/// </summary>
	void CheckHealth();

	ApiResponse<object> CheckHealthWithHttpInfo();

	Address GetRegistryAddress(string registryId);

	ApiResponse<Address> GetRegistryAddressWithHttpInfo(string registryId);

	StringValue GetRegistryName(string registryId);

	ApiResponse<StringValue> GetRegistryNameWithHttpInfo(string registryId);

	StringValue GetRegistryType(string registryId);

	ApiResponse<StringValue> GetRegistryTypeWithHttpInfo(string registryId);

	/// <summary>
	/// Same optional apiVersion, defaulting to null, as the asynchronous form.
	/// </summary>
	Address GetServiceAddress(string serviceId, string apiVersion = null);

	ApiResponse<Address> GetServiceAddressWithHttpInfo(string serviceId, string apiVersion = null);

	StringValue GetServiceDescription(string serviceId);

	ApiResponse<StringValue> GetServiceDescriptionWithHttpInfo(string serviceId);

	StringValue GetServiceName(string serviceId);

	ApiResponse<StringValue> GetServiceNameWithHttpInfo(string serviceId);

	StringValue GetServiceType(string serviceId);

	ApiResponse<StringValue> GetServiceTypeWithHttpInfo(string serviceId);

	Dictionary<string, string> GetSpecificRegistryProperties(string registryId);

	ApiResponse<Dictionary<string, string>> GetSpecificRegistryPropertiesWithHttpInfo(string registryId);

	Dictionary<string, string> GetSpecificServiceProperties(string serviceId);

	ApiResponse<Dictionary<string, string>> GetSpecificServicePropertiesWithHttpInfo(string serviceId);

	StringValue GetVersion();

	ApiResponse<StringValue> GetVersionWithHttpInfo();
}
