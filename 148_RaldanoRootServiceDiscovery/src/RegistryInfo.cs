using System.Collections.Generic;
using Raldano.RootServiceDiscovery.Model;

namespace Raldano.RootServiceDiscovery;

/// <summary>A package or image registry: where it is, its name and type, and its own properties.</summary>
public class RegistryInfo
{
	public RegistryInfo(Address address, string name, string type, Dictionary<string, string> properties)
	{
		Address = address;
		Name = name;
		Type = type;
		Properties = properties;
	}

	public Address Address { get; }

	public string Name { get; }

	public string Type { get; }

	public Dictionary<string, string> Properties { get; }
}
