/*
 * Service identifiers numbered 1 to 12 with no zero member, so default(ServiceId) is not a named
 * value. Through StringEnumConverter, Newtonsoft.Json serialises each one as its EnumMember text
 * rather than its number.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Raldano.RootServiceDiscovery.Model;

[JsonConverter(typeof(StringEnumConverter))]
public enum ServiceId
{
	[EnumMember(Value ="Etcd")]
	Etcd = 1,
	[EnumMember(Value ="Minio")]
	Minio = 2,
	[EnumMember(Value ="Vault")]
	Vault = 3,
	[EnumMember(Value ="Artifactory")]
	Artifactory = 4,
	[EnumMember(Value ="Logstash")]
	Logstash = 5,
	[EnumMember(Value ="Kibana")]
	Kibana = 6,
	[EnumMember(Value ="Elasticsearch")]
	Elasticsearch = 7,
	[EnumMember(Value ="ServiceDiscoveryService")]
	ServiceDiscoveryService = 8,
	[EnumMember(Value ="GitLab")]
	GitLab = 9,
	/// <summary>
	/// The JSON text is GitLabPublicService, the member name, fixed by this attribute.
	/// </summary>
	[EnumMember(Value ="GitLabPublicService")]
	GitLabPublicService = 10,
	[EnumMember(Value ="IntermediateSymbolStore")]
	IntermediateSymbolStore = 11,
	[EnumMember(Value ="PersistentDataService")]
	PersistentDataService = 12
}
