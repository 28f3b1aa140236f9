/*
 * Wraps a stored value with metadata made up of an instance id and a creation time. StorageWithKey
 * builds a new wrapper on every write, so the metadata identifies that particular write and not
 * the key.
 */
namespace Maps.Grpc.Server.Models;

public class StorageItem<T>
{
    public T Element;
    public IStorageItemMetaData Metadata;

    public StorageItem(T element, IStorageItemMetaData metadata)
    {
        Element = element;
        Metadata = metadata;
    }

    /// <summary>
    /// Used by StorageWithKey.Set, so each write gets a new InstanceId and TimeCreated.
    /// </summary>
    public StorageItem(T element)
    {
        Element = element;
        Metadata = new StorageItemMetaData();
    }
}

public interface IStorageItemMetaData
{
    public Guid InstanceId { get; set; }
    public DateTime TimeCreated { get; set; }
}

public class StorageItemMetaData : IStorageItemMetaData
{
    public Guid InstanceId { get; set; }
    public DateTime TimeCreated { get; set; }

    public StorageItemMetaData()
    {
        InstanceId = Guid.NewGuid();
        // Local time. Consumers call ToUniversalTime before building a protobuf Timestamp.
        TimeCreated = DateTime.Now;
    }
}
