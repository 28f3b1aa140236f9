/*
 * One getter per package registry, each returning RegistryInfo; the eight getters match the eight
 * RegistryId names.
 */
namespace Raldano.RootServiceDiscovery;

public interface IRegistryDiscoveryClient
{
	RegistryInfo GetConanVirtualRegistryInfo();

	RegistryInfo GetConanLocalRegistryInfo();

	RegistryInfo GetPypiVirtualRegistryInfo();

	RegistryInfo GetPypiLocalRegistryInfo();

	RegistryInfo GetDockerProductsRegistryInfo();

	RegistryInfo GetDockerDevopsRegistryInfo();

	RegistryInfo GetNugetLocalRegistryInfo();

	RegistryInfo GetGenericLocalRegistryInfo();
}
