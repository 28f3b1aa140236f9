/*
 * Registry identifiers numbered 1 to 8 with no zero member, so default(RegistryId) is not a named
 * value. Newtonsoft.Json writes and reads them as the EnumMember text, not the number.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Raldano.RootServiceDiscovery.Model;

[JsonConverter(typeof(StringEnumConverter))]
public enum RegistryId
{
	/// <summary>
	/// Each EnumMember value equals its member name; the attribute keeps the JSON text fixed even
	/// if a member is renamed.
	/// </summary>
	[EnumMember(Value ="ConanVirtual")]
	ConanVirtual = 1,
	[EnumMember(Value ="ConanLocal")]
	ConanLocal = 2,
	[EnumMember(Value ="PypiVirtual")]
	PypiVirtual = 3,
	[EnumMember(Value ="PypiLocal")]
	PypiLocal = 4,
	[EnumMember(Value ="DockerProducts")]
	DockerProducts = 5,
	[EnumMember(Value ="DockerDevops")]
	DockerDevops = 6,
	[EnumMember(Value ="NugetLocal")]
	NugetLocal = 7,
	[EnumMember(Value ="GenericLocal")]
	GenericLocal = 8
}
