/*
 * Answers the addresses of the site's services, and the etcd connections of the three areas of
 * persistent data, by asking the root service discovery through an IDefaultApi. Each service has a
 * pair of getters: the one without arguments passes null as apiVersion, and the other hands the
 * given version to the API unchanged. A service is named to the API by the ToString text of its
 * ServiceId.
 */
using System.Collections.Generic;
using Raldano.RootServiceDiscovery.Api;
using Raldano.RootServiceDiscovery.Model;

namespace Raldano.RootServiceDiscovery;

/// <summary>
/// Finds the site's services through the root service discovery. The etcd connection of an area of
/// persistent data is the etcd address with the key prefix that etcd's own properties name for it.
/// </summary>
public class ServiceDiscoveryClient : IServiceDiscoveryClient
{
	private readonly IDefaultApi api;

	/// <summary>
	/// Builds a DefaultApi over basePath and hands it to the other constructor, which keeps
	/// whatever IDefaultApi it is given.
	/// </summary>
	public ServiceDiscoveryClient(string basePath)
		: this(new DefaultApi(basePath))
	{
	}

	public ServiceDiscoveryClient(IDefaultApi api)
	{
		this.api = api;
	}

	public Address GetEtcdAddress() => GetEtcdAddress(null);

	public Address GetEtcdAddress(string apiVersion) => GetServiceAddress(ServiceId.Etcd, apiVersion);

	public Address GetMinioAddress() => GetMinioAddress(null);

	public Address GetMinioAddress(string apiVersion) => GetServiceAddress(ServiceId.Minio, apiVersion);

	public Address GetVaultAddress() => GetVaultAddress(null);

	public Address GetVaultAddress(string apiVersion) => GetServiceAddress(ServiceId.Vault, apiVersion);

	public Address GetArtifactoryAddress() => GetArtifactoryAddress(null);

	public Address GetArtifactoryAddress(string apiVersion) => GetServiceAddress(ServiceId.Artifactory, apiVersion);

	public Address GetLogstashAddress() => GetLogstashAddress(null);

	public Address GetLogstashAddress(string apiVersion) => GetServiceAddress(ServiceId.Logstash, apiVersion);

	public Address GetElasticsearchAddress() => GetElasticsearchAddress(null);

	public Address GetElasticsearchAddress(string apiVersion) => GetServiceAddress(ServiceId.Elasticsearch, apiVersion);

	public Address GetKibanaAddress() => GetKibanaAddress(null);

	public Address GetKibanaAddress(string apiVersion) => GetServiceAddress(ServiceId.Kibana, apiVersion);

	public Address GetGitLabAddress() => GetGitLabAddress(null);

	public Address GetGitLabAddress(string apiVersion) => GetServiceAddress(ServiceId.GitLab, apiVersion);

	public Address GetServiceDiscoveryServiceAddress() => GetServiceDiscoveryServiceAddress(null);

	public Address GetServiceDiscoveryServiceAddress(string apiVersion) => GetServiceAddress(ServiceId.ServiceDiscoveryService, apiVersion);

	public Address GetGitLabPublicApiServiceAddress() => GetGitLabPublicApiServiceAddress(null);

	/// <summary>
	/// The GitLab public API getters ask for ServiceId.GitLabPublicService, a name that differs
	/// from the method's.
	/// </summary>
	public Address GetGitLabPublicApiServiceAddress(string apiVersion) => GetServiceAddress(ServiceId.GitLabPublicService, apiVersion);

	public Address GetIntermediateSymbolStoreAddress() => GetIntermediateSymbolStoreAddress(null);

	public Address GetIntermediateSymbolStoreAddress(string apiVersion) => GetServiceAddress(ServiceId.IntermediateSymbolStore, apiVersion);

	public Address GetPersistentDataServiceAddress() => GetPersistentDataServiceAddress(null);

	public Address GetPersistentDataServiceAddress(string apiVersion) => GetServiceAddress(ServiceId.PersistentDataService, apiVersion);

	public EtcdPersistentDataConnectionInfo GetEtcdPersistentDataConnectionInfo() => GetEtcdPersistentDataConnectionInfo(null);

	/// <summary>
	/// The three etcd getters differ only in the property whose value becomes the key prefix:
	/// PersistentDataKeyPrefix, PersistentSettingsKeyPrefix or PersistentStateKeyPrefix.
	/// </summary>
	public EtcdPersistentDataConnectionInfo GetEtcdPersistentDataConnectionInfo(string apiVersion) => GetEtcdConnectionInfo("PersistentDataKeyPrefix", apiVersion);

	public EtcdPersistentDataConnectionInfo GetEtcdPersistentSettingsConnectionInfo() => GetEtcdPersistentSettingsConnectionInfo(null);

	public EtcdPersistentDataConnectionInfo GetEtcdPersistentSettingsConnectionInfo(string apiVersion) => GetEtcdConnectionInfo("PersistentSettingsKeyPrefix", apiVersion);

	public EtcdPersistentDataConnectionInfo GetEtcdPersistentStateConnectionInfo() => GetEtcdPersistentStateConnectionInfo(null);

	public EtcdPersistentDataConnectionInfo GetEtcdPersistentStateConnectionInfo(string apiVersion) => GetEtcdConnectionInfo("PersistentStateKeyPrefix", apiVersion);

	private Address GetServiceAddress(ServiceId serviceId, string apiVersion)
	{
		// The ServiceId's ToString text is the service name sent, and apiVersion may be null here.
		return api.GetServiceAddress(serviceId.ToString(), apiVersion);
	}

	private EtcdPersistentDataConnectionInfo GetEtcdConnectionInfo(string keyPrefixProperty, string apiVersion)
	{
		// The address is fetched first with the given apiVersion, and the properties after it
		// without any version. So each call makes two requests, and a missing prefix is found only
		// after the address has been read.
		var address = GetServiceAddress(ServiceId.Etcd, apiVersion);
		var properties = api.GetSpecificServiceProperties(ServiceId.Etcd.ToString());
		// If etcd's properties hold PersistentStateKeyPrefix = "/state", the state getter answers
		// etcd's address with key prefix "/state". If the property is absent, a
		// KeyNotFoundException names it and nothing is returned.
		if (!properties.TryGetValue(keyPrefixProperty, out var keyPrefix))
		{
			throw new KeyNotFoundException($"The root service discovery names no '{keyPrefixProperty}' for etcd.");
		}
		return new EtcdPersistentDataConnectionInfo(address, keyPrefix);
	}
}
