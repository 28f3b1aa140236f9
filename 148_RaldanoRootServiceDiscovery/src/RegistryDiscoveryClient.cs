/*
 * Asks the root service discovery for a registry's address, name, type and own properties, and
 * bundles them into a RegistryInfo. Each public getter only picks the RegistryId.
 */
using Raldano.RootServiceDiscovery.Api;
using Raldano.RootServiceDiscovery.Model;

namespace Raldano.RootServiceDiscovery;

/// <summary>Finds the site's package and image registries through the root service discovery.</summary>
public class RegistryDiscoveryClient : IRegistryDiscoveryClient
{
	private readonly IDefaultApi api;

	/// <summary>
	/// Builds a DefaultApi over the base path and hands it to the other constructor, which keeps
	/// whatever IDefaultApi it is given.
	/// </summary>
	public RegistryDiscoveryClient(string basePath)
		: this(new DefaultApi(basePath))
	{
	}

	public RegistryDiscoveryClient(IDefaultApi api)
	{
		this.api = api;
	}

	public RegistryInfo GetConanVirtualRegistryInfo() => GetRegistryInfo(RegistryId.ConanVirtual);

	public RegistryInfo GetConanLocalRegistryInfo() => GetRegistryInfo(RegistryId.ConanLocal);

	public RegistryInfo GetPypiVirtualRegistryInfo() => GetRegistryInfo(RegistryId.PypiVirtual);

	public RegistryInfo GetPypiLocalRegistryInfo() => GetRegistryInfo(RegistryId.PypiLocal);

	public RegistryInfo GetDockerProductsRegistryInfo() => GetRegistryInfo(RegistryId.DockerProducts);

	public RegistryInfo GetDockerDevopsRegistryInfo() => GetRegistryInfo(RegistryId.DockerDevops);

	public RegistryInfo GetNugetLocalRegistryInfo() => GetRegistryInfo(RegistryId.NugetLocal);

	public RegistryInfo GetGenericLocalRegistryInfo() => GetRegistryInfo(RegistryId.GenericLocal);

	private RegistryInfo GetRegistryInfo(RegistryId registryId)
	{
		// The id's ToString text is the key sent in all four requests, which run one after
		// another, so every getter makes four calls. The name and type are taken from the Value of
		// their answers.
		var id = registryId.ToString();
		return new RegistryInfo(api.GetRegistryAddress(id), api.GetRegistryName(id).Value, api.GetRegistryType(id).Value,
			api.GetSpecificRegistryProperties(id));
	}
}
