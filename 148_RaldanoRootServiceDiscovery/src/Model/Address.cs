using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Raldano.RootServiceDiscovery.Model;

/// <summary>The address at which a service or a registry is reached, as "host:port" or a URI.</summary>
[DataContract(Name = "Address")]
public class Address
{
	public Address(string uri = default(string))
	{
		Uri = uri;
	}

	[DataMember(Name = "uri", EmitDefaultValue = false)]
	[JsonProperty("uri")]
	public string Uri { get; set; }
}
