namespace Raldano.RootServiceDiscovery.Model;

/// <summary>
/// How to reach one area of the persistent data kept in etcd (data, settings or state): the etcd
/// address and the key prefix under which the area is kept.
/// </summary>
public class EtcdPersistentDataConnectionInfo
{
	public EtcdPersistentDataConnectionInfo(Address address, string keyPrefix)
	{
		Address = address;
		KeyPrefix = keyPrefix;
	}

	public Address Address { get; }

	public string KeyPrefix { get; }
}
