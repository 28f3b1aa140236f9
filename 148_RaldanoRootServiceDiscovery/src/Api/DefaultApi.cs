/*
 * Every read operation of the service discovery API follows one chain. The plain call returns the
 * answer's Data, the WithHttpInfo form returns the whole response, and the blocking forms wait on
 * the asynchronous ones. All requests go through the private SendAsync, which sends a GET through
 * the shared ApiClient with the current Configuration and lets ExceptionFactory turn an answer
 * into an exception. Identifiers are escaped into the path, and the optional apiVersion becomes a
 * query parameter only when it is not null.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Raldano.RootServiceDiscovery.Client;
using Raldano.RootServiceDiscovery.Model;

namespace Raldano.RootServiceDiscovery.Api;

/// <summary>
/// The client of the root service discovery's REST API: the addresses, names and properties of the
/// site's services and registries. Each operation has a blocking and an asynchronous form, each with
/// or without the HTTP details of the answer.
/// </summary>
public class DefaultApi : IDefaultApi
{
	/// <summary>
	/// One ApiClient serves every call of this instance. It keeps no state of its own, because each
	/// send takes the configuration it is given.
	/// </summary>
	private readonly ApiClient apiClient = new ApiClient();

	/// <summary>
	/// basePath is joined to each operation path by plain concatenation, with no slash added or
	/// removed.
	/// </summary>
	public DefaultApi(string basePath)
	{
		Configuration = new Configuration(basePath);
		// The default factory decides which answers throw. Setting ExceptionFactory to null makes
		// every answer come back, with ErrorText set on failures.
		ExceptionFactory = Client.Configuration.DefaultExceptionFactory;
	}

	/// <summary>
	/// Configuration is read on each send, so replacing it changes the base path and settings of
	/// later calls.
	/// </summary>
	public IReadableConfiguration Configuration { get; set; }

	public ExceptionFactory ExceptionFactory { get; set; }

	/// <summary>
	/// Reads the current configuration, so it follows any replacement of Configuration.
	/// </summary>
	public string GetBasePath() => Configuration.BasePath;

	/// <summary>
	/// CheckHealth discards the response, so its only signal is whether an exception is thrown.
	/// </summary>
	public void CheckHealth() => CheckHealthWithHttpInfo();
	public async Task CheckHealthAsync(CancellationToken cancellationToken = default(CancellationToken)) => await CheckHealthWithHttpInfoAsync(cancellationToken);
	/// <summary>
	/// The blocking forms wait with GetAwaiter().GetResult(), so failures surface as their own
	/// exception rather than wrapped in an AggregateException. These forms cannot be cancelled.
	/// </summary>
	public ApiResponse<object> CheckHealthWithHttpInfo() => CheckHealthWithHttpInfoAsync(CancellationToken.None).GetAwaiter().GetResult();
	/// <summary>
	/// The health check asks for object, so ApiClient never deserializes the body; only the status,
	/// headers and raw text come back.
	/// </summary>
	public Task<ApiResponse<object>> CheckHealthWithHttpInfoAsync(CancellationToken cancellationToken = default(CancellationToken)) =>
		SendAsync<object>(nameof(CheckHealth), "/health", null, cancellationToken);

	public Address GetRegistryAddress(string registryId) => GetRegistryAddressWithHttpInfo(registryId).Data;
	/// <summary>
	/// When an error answer gets past ExceptionFactory, Data stays at its default, so this returns
	/// null rather than throwing.
	/// </summary>
	public async Task<Address> GetRegistryAddressAsync(string registryId, CancellationToken cancellationToken = default(CancellationToken)) => (await GetRegistryAddressWithHttpInfoAsync(registryId, cancellationToken)).Data;
	public ApiResponse<Address> GetRegistryAddressWithHttpInfo(string registryId) => GetRegistryAddressWithHttpInfoAsync(registryId, CancellationToken.None).GetAwaiter().GetResult();
	/// <summary>
	/// E keeps the id within one path segment, so "a/b" is sent as "/registries/a%2Fb/address".
	/// </summary>
	public Task<ApiResponse<Address>> GetRegistryAddressWithHttpInfoAsync(string registryId, CancellationToken cancellationToken = default(CancellationToken)) =>
		SendAsync<Address>(nameof(GetRegistryAddress), $"/registries/{E(registryId)}/address", null, cancellationToken);

	/// <summary>
	/// The name, type and description calls share one shape: an id is escaped into a fixed path,
	/// and a StringValue is read from the JSON body.
	/// </summary>
	public StringValue GetRegistryName(string registryId) => GetRegistryNameWithHttpInfo(registryId).Data;
	public async Task<StringValue> GetRegistryNameAsync(string registryId, CancellationToken cancellationToken = default(CancellationToken)) => (await GetRegistryNameWithHttpInfoAsync(registryId, cancellationToken)).Data;
	public ApiResponse<StringValue> GetRegistryNameWithHttpInfo(string registryId) => GetRegistryNameWithHttpInfoAsync(registryId, CancellationToken.None).GetAwaiter().GetResult();
	public Task<ApiResponse<StringValue>> GetRegistryNameWithHttpInfoAsync(string registryId, CancellationToken cancellationToken = default(CancellationToken)) =>
		SendAsync<StringValue>(nameof(GetRegistryName), $"/registries/{E(registryId)}/name", null, cancellationToken);

	public StringValue GetRegistryType(string registryId) => GetRegistryTypeWithHttpInfo(registryId).Data;
	public async Task<StringValue> GetRegistryTypeAsync(string registryId, CancellationToken cancellationToken = default(CancellationToken)) => (await GetRegistryTypeWithHttpInfoAsync(registryId, cancellationToken)).Data;
	public ApiResponse<StringValue> GetRegistryTypeWithHttpInfo(string registryId) => GetRegistryTypeWithHttpInfoAsync(registryId, CancellationToken.None).GetAwaiter().GetResult();
	public Task<ApiResponse<StringValue>> GetRegistryTypeWithHttpInfoAsync(string registryId, CancellationToken cancellationToken = default(CancellationToken)) =>
		SendAsync<StringValue>(nameof(GetRegistryType), $"/registries/{E(registryId)}/type", null, cancellationToken);

	/// <summary>
	/// Like the other value forms, this drops the status and headers and returns only the
	/// deserialized body.
	/// </summary>
	public Address GetServiceAddress(string serviceId, string apiVersion = null) => GetServiceAddressWithHttpInfo(serviceId, apiVersion).Data;
	public async Task<Address> GetServiceAddressAsync(string serviceId, string apiVersion = null, CancellationToken cancellationToken = default(CancellationToken)) => (await GetServiceAddressWithHttpInfoAsync(serviceId, apiVersion, cancellationToken)).Data;
	public ApiResponse<Address> GetServiceAddressWithHttpInfo(string serviceId, string apiVersion = null) => GetServiceAddressWithHttpInfoAsync(serviceId, apiVersion, CancellationToken.None).GetAwaiter().GetResult();
	/// <summary>
	/// With apiVersion null, ApiClient drops the query pair, giving "/services/x/address". With
	/// "2", the path gets "?apiVersion=2".
	/// </summary>
	public Task<ApiResponse<Address>> GetServiceAddressWithHttpInfoAsync(string serviceId, string apiVersion = null, CancellationToken cancellationToken = default(CancellationToken)) =>
		SendAsync<Address>(nameof(GetServiceAddress), $"/services/{E(serviceId)}/address", new[] { Q("apiVersion", apiVersion) }, cancellationToken);

	public StringValue GetServiceDescription(string serviceId) => GetServiceDescriptionWithHttpInfo(serviceId).Data;
	public async Task<StringValue> GetServiceDescriptionAsync(string serviceId, CancellationToken cancellationToken = default(CancellationToken)) => (await GetServiceDescriptionWithHttpInfoAsync(serviceId, cancellationToken)).Data;
	public ApiResponse<StringValue> GetServiceDescriptionWithHttpInfo(string serviceId) => GetServiceDescriptionWithHttpInfoAsync(serviceId, CancellationToken.None).GetAwaiter().GetResult();
	public Task<ApiResponse<StringValue>> GetServiceDescriptionWithHttpInfoAsync(string serviceId, CancellationToken cancellationToken = default(CancellationToken)) =>
		SendAsync<StringValue>(nameof(GetServiceDescription), $"/services/{E(serviceId)}/description", null, cancellationToken);

	public StringValue GetServiceName(string serviceId) => GetServiceNameWithHttpInfo(serviceId).Data;
	public async Task<StringValue> GetServiceNameAsync(string serviceId, CancellationToken cancellationToken = default(CancellationToken)) => (await GetServiceNameWithHttpInfoAsync(serviceId, cancellationToken)).Data;
	public ApiResponse<StringValue> GetServiceNameWithHttpInfo(string serviceId) => GetServiceNameWithHttpInfoAsync(serviceId, CancellationToken.None).GetAwaiter().GetResult();
	public Task<ApiResponse<StringValue>> GetServiceNameWithHttpInfoAsync(string serviceId, CancellationToken cancellationToken = default(CancellationToken)) =>
		SendAsync<StringValue>(nameof(GetServiceName), $"/services/{E(serviceId)}/name", null, cancellationToken);

	public StringValue GetServiceType(string serviceId) => GetServiceTypeWithHttpInfo(serviceId).Data;
	public async Task<StringValue> GetServiceTypeAsync(string serviceId, CancellationToken cancellationToken = default(CancellationToken)) => (await GetServiceTypeWithHttpInfoAsync(serviceId, cancellationToken)).Data;
	public ApiResponse<StringValue> GetServiceTypeWithHttpInfo(string serviceId) => GetServiceTypeWithHttpInfoAsync(serviceId, CancellationToken.None).GetAwaiter().GetResult();
	public Task<ApiResponse<StringValue>> GetServiceTypeWithHttpInfoAsync(string serviceId, CancellationToken cancellationToken = default(CancellationToken)) =>
		SendAsync<StringValue>(nameof(GetServiceType), $"/services/{E(serviceId)}/type", null, cancellationToken);

	/// <summary>
	/// The answer is read as a JSON object whose members become the dictionary's keys and values.
	/// </summary>
	public Dictionary<string, string> GetSpecificRegistryProperties(string registryId) => GetSpecificRegistryPropertiesWithHttpInfo(registryId).Data;
	public async Task<Dictionary<string, string>> GetSpecificRegistryPropertiesAsync(string registryId, CancellationToken cancellationToken = default(CancellationToken)) => (await GetSpecificRegistryPropertiesWithHttpInfoAsync(registryId, cancellationToken)).Data;
	public ApiResponse<Dictionary<string, string>> GetSpecificRegistryPropertiesWithHttpInfo(string registryId) => GetSpecificRegistryPropertiesWithHttpInfoAsync(registryId, CancellationToken.None).GetAwaiter().GetResult();
	public Task<ApiResponse<Dictionary<string, string>>> GetSpecificRegistryPropertiesWithHttpInfoAsync(string registryId, CancellationToken cancellationToken = default(CancellationToken)) =>
		SendAsync<Dictionary<string, string>>(nameof(GetSpecificRegistryProperties), $"/registries/{E(registryId)}/properties", null, cancellationToken);

	/// <summary>
	/// This has the same shape as the registry properties call, under the services path.
	/// </summary>
	public Dictionary<string, string> GetSpecificServiceProperties(string serviceId) => GetSpecificServicePropertiesWithHttpInfo(serviceId).Data;
	public async Task<Dictionary<string, string>> GetSpecificServicePropertiesAsync(string serviceId, CancellationToken cancellationToken = default(CancellationToken)) => (await GetSpecificServicePropertiesWithHttpInfoAsync(serviceId, cancellationToken)).Data;
	public ApiResponse<Dictionary<string, string>> GetSpecificServicePropertiesWithHttpInfo(string serviceId) => GetSpecificServicePropertiesWithHttpInfoAsync(serviceId, CancellationToken.None).GetAwaiter().GetResult();
	public Task<ApiResponse<Dictionary<string, string>>> GetSpecificServicePropertiesWithHttpInfoAsync(string serviceId, CancellationToken cancellationToken = default(CancellationToken)) =>
		SendAsync<Dictionary<string, string>>(nameof(GetSpecificServiceProperties), $"/services/{E(serviceId)}/properties", null, cancellationToken);

	/// <summary>
	/// GetVersion, like CheckHealth, takes no identifier and sends a fixed path.
	/// </summary>
	public StringValue GetVersion() => GetVersionWithHttpInfo().Data;
	public async Task<StringValue> GetVersionAsync(CancellationToken cancellationToken = default(CancellationToken)) => (await GetVersionWithHttpInfoAsync(cancellationToken)).Data;
	public ApiResponse<StringValue> GetVersionWithHttpInfo() => GetVersionWithHttpInfoAsync(CancellationToken.None).GetAwaiter().GetResult();
	public Task<ApiResponse<StringValue>> GetVersionWithHttpInfoAsync(CancellationToken cancellationToken = default(CancellationToken)) =>
		SendAsync<StringValue>(nameof(GetVersion), "/version", null, cancellationToken);
	/// <summary>
	/// A null id becomes an empty segment, e.g. "/services//name", rather than an exception.
	/// </summary>
	private static string E(string pathParameter) => Uri.EscapeDataString(pathParameter ?? "");

	/// <summary>
	/// Q only pairs a name with a value; ApiClient does the escaping and drops null values.
	/// </summary>
	private static KeyValuePair<string, string> Q(string name, string value) => new KeyValuePair<string, string>(name, value);

	/// <summary>
	/// Every operation here is a GET with no body and no time-out of its own, so ApiClient falls
	/// back to the configured time-out.
	/// </summary>
	private async Task<ApiResponse<T>> SendAsync<T>(string methodName, string path, IEnumerable<KeyValuePair<string, string>> query, CancellationToken cancellationToken)
	{
		var response = await apiClient.SendAsync<T>(Configuration, HttpMethod.Get, path, query, null, null, cancellationToken);
		// ExceptionFactory gets the operation's name and the response, and a non-null result is
		// thrown. With a null factory or a null result, the response is returned as it is.
		var exception = ExceptionFactory?.Invoke(methodName, response);
		if (exception != null)
		{
			throw exception;
		}
		return response;
	}
}
