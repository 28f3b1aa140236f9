/*
 * Typed lookups for named services. Each getter returns an Address, except the three Etcd
 * connection getters, which return EtcdPersistentDataConnectionInfo. Every getter comes in two
 * overloads: one without arguments and one taking an apiVersion string, parallel to the optional
 * apiVersion of GetServiceAddress.
 */
using Raldano.RootServiceDiscovery.Model;

namespace Raldano.RootServiceDiscovery;

public interface IServiceDiscoveryClient
{
	Address GetEtcdAddress();

	Address GetEtcdAddress(string apiVersion);

	Address GetMinioAddress();

	Address GetMinioAddress(string apiVersion);

	Address GetVaultAddress();

	Address GetVaultAddress(string apiVersion);

	Address GetArtifactoryAddress();

	Address GetArtifactoryAddress(string apiVersion);

	Address GetLogstashAddress();

	Address GetLogstashAddress(string apiVersion);

	Address GetElasticsearchAddress();

	Address GetElasticsearchAddress(string apiVersion);

	Address GetKibanaAddress();

	Address GetKibanaAddress(string apiVersion);

	Address GetGitLabAddress();

	Address GetGitLabAddress(string apiVersion);

	Address GetServiceDiscoveryServiceAddress();

	Address GetServiceDiscoveryServiceAddress(string apiVersion);

	Address GetGitLabPublicApiServiceAddress();

	Address GetGitLabPublicApiServiceAddress(string apiVersion);

	Address GetIntermediateSymbolStoreAddress();

	Address GetIntermediateSymbolStoreAddress(string apiVersion);

	Address GetPersistentDataServiceAddress();

	Address GetPersistentDataServiceAddress(string apiVersion);

	/// <summary>
	/// These three getters share one return type and differ only by name: data, settings and state.
	/// </summary>
	EtcdPersistentDataConnectionInfo GetEtcdPersistentDataConnectionInfo();

	EtcdPersistentDataConnectionInfo GetEtcdPersistentDataConnectionInfo(string apiVersion);

	EtcdPersistentDataConnectionInfo GetEtcdPersistentSettingsConnectionInfo();

	EtcdPersistentDataConnectionInfo GetEtcdPersistentSettingsConnectionInfo(string apiVersion);

	EtcdPersistentDataConnectionInfo GetEtcdPersistentStateConnectionInfo();

	EtcdPersistentDataConnectionInfo GetEtcdPersistentStateConnectionInfo(string apiVersion);
}
