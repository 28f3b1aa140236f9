/*
 * Declares asynchronous operations for health, version, and lookups of registries and services by
 * id. Registry lookups return address, name, type and extra properties; service lookups return
 * address, name, type, description and extra properties. Each operation comes as a pair: one
 * method returns only the payload, and its WithHttpInfo twin returns the same payload wrapped in
 * ApiResponse<T>. Through IApiAccessor, implementers also expose the configuration, base path and
 * exception factory that the synchronous interface carries too.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Raldano.RootServiceDiscovery.Client;
using Raldano.RootServiceDiscovery.Model;

namespace Raldano.RootServiceDiscovery.Api;

public interface IDefaultApiAsync : IApiAccessor
{
	/// <summary>
	/// Every token here defaults to default(CancellationToken), which is CancellationToken.None and
	/// never cancels, so a caller that needs a timeout or abort must pass its own token.
	/// </summary>
	Task CheckHealthAsync(CancellationToken cancellationToken = default(CancellationToken));

	/// <summary>
	/// CheckHealth has no payload, so its plain form returns a bare Task and only this form exposes
	/// the reply, typed as ApiResponse&lt;object&gt;.
	/// </summary>
	Task<ApiResponse<object>> CheckHealthWithHttpInfoAsync(CancellationToken cancellationToken = default(CancellationToken));

	Task<Address> GetRegistryAddressAsync(string registryId, CancellationToken cancellationToken = default(CancellationToken));

	Task<ApiResponse<Address>> GetRegistryAddressWithHttpInfoAsync(string registryId, CancellationToken cancellationToken = default(CancellationToken));

	Task<StringValue> GetRegistryNameAsync(string registryId, CancellationToken cancellationToken = default(CancellationToken));

	Task<ApiResponse<StringValue>> GetRegistryNameWithHttpInfoAsync(string registryId, CancellationToken cancellationToken = default(CancellationToken));

	Task<StringValue> GetRegistryTypeAsync(string registryId, CancellationToken cancellationToken = default(CancellationToken));

	Task<ApiResponse<StringValue>> GetRegistryTypeWithHttpInfoAsync(string registryId, CancellationToken cancellationToken = default(CancellationToken));

	/// <summary>
	/// apiVersion is optional and defaults to null; service address lookup is the only operation
	/// here that takes it.
	/// </summary>
	Task<Address> GetServiceAddressAsync(string serviceId, string apiVersion = null, CancellationToken cancellationToken = default(CancellationToken));

	Task<ApiResponse<Address>> GetServiceAddressWithHttpInfoAsync(string serviceId, string apiVersion = null, CancellationToken cancellationToken = default(CancellationToken));

	Task<StringValue> GetServiceDescriptionAsync(string serviceId, CancellationToken cancellationToken = default(CancellationToken));

	Task<ApiResponse<StringValue>> GetServiceDescriptionWithHttpInfoAsync(string serviceId, CancellationToken cancellationToken = default(CancellationToken));

	Task<StringValue> GetServiceNameAsync(string serviceId, CancellationToken cancellationToken = default(CancellationToken));

	Task<ApiResponse<StringValue>> GetServiceNameWithHttpInfoAsync(string serviceId, CancellationToken cancellationToken = default(CancellationToken));

	Task<StringValue> GetServiceTypeAsync(string serviceId, CancellationToken cancellationToken = default(CancellationToken));

	Task<ApiResponse<StringValue>> GetServiceTypeWithHttpInfoAsync(string serviceId, CancellationToken cancellationToken = default(CancellationToken));

	/// <summary>
	/// Unlike the other lookups, properties come back as a plain string-to-string dictionary rather
	/// than a model type.
	/// </summary>
	Task<Dictionary<string, string>> GetSpecificRegistryPropertiesAsync(string registryId, CancellationToken cancellationToken = default(CancellationToken));

	Task<ApiResponse<Dictionary<string, string>>> GetSpecificRegistryPropertiesWithHttpInfoAsync(string registryId, CancellationToken cancellationToken = default(CancellationToken));

	Task<Dictionary<string, string>> GetSpecificServicePropertiesAsync(string serviceId, CancellationToken cancellationToken = default(CancellationToken));

	Task<ApiResponse<Dictionary<string, string>>> GetSpecificServicePropertiesWithHttpInfoAsync(string serviceId, CancellationToken cancellationToken = default(CancellationToken));

	Task<StringValue> GetVersionAsync(CancellationToken cancellationToken = default(CancellationToken));

	Task<ApiResponse<StringValue>> GetVersionWithHttpInfoAsync(CancellationToken cancellationToken = default(CancellationToken));
}
