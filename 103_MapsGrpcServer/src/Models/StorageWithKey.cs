/*
 * Keeps an in-memory map from key to value, where each entry carries metadata that is renewed on
 * every write. Set replaces the whole entry, then ShrinkStorage may evict the entry with the
 * oldest TimeCreated when a nonzero limit is exceeded. Refresh re-stores the current value to
 * renew its metadata without changing the value. Lookups of missing keys return null instead of
 * throwing.
 */
using System.Collections.Concurrent;
using System.Xml.Serialization;

namespace Maps.Grpc.Server.Models;

public class StorageWithKey<TKey, TValue> where TValue : class
{
    private readonly ConcurrentDictionary<TKey, StorageItem<TValue>> storageItems;
    /// <summary>
    /// Zero means no limit.
    /// </summary>
    private readonly int maxItems;

    public StorageWithKey(int maxItems = 0)
    {
        storageItems = new ConcurrentDictionary<TKey, StorageItem<TValue>>();
        this.maxItems = maxItems;
    }

    public void Set(TKey key, TValue value)
    {
        // Removing the entry before adding it ensures a new StorageItem, with a new InstanceId and
        // TimeCreated, always replaces the old one.
        storageItems.TryRemove(key, out _);
        var storageItem = new StorageItem<TValue>(value);
        storageItems.TryAdd(key, storageItem);
        ShrinkStorage();
    }

    public List<(IStorageItemMetaData, TValue)> GetAllWithMetaData()
    {
        return storageItems
            .Select(x => (x.Value.Metadata, x.Value.Element))
            .ToList();
    }

    public (IStorageItemMetaData, TValue) GetWithMetaData(TKey key)
    {
        if (!storageItems.TryGetValue(key, out var storageItem))
        {
            // The caller checks the metadata for null to tell a missing key from a present one.
            return (null, null); 
        }

        return (storageItem.Metadata, storageItem.Element);
    }

    public TValue Get(TKey key)
    {
        if (!storageItems.TryGetValue(key, out var storageItem))
        {
            return null;
        }

        return storageItem.Element;
    }

    public string GetSerialized(TKey key)
    {
        // Serializes TValue as XML. Returns null, not an empty string, when the key is missing.
        var xmlSerializer = new XmlSerializer(typeof(TValue));
        var item = Get(key);
        if (item is null)
        {
            return null;
        }
        using var textWriter = new StringWriter();
        xmlSerializer.Serialize(textWriter, item);
        return textWriter.ToString();
    }

    public List<TValue> GetAll()
    {
        return storageItems
            .Values
            .Select(x => x.Element)
            .ToList();
    }

    public void ShrinkStorage()
    {
        if (maxItems == 0)
        {
            return;
        }

        // Only one entry is evicted per call, and Set calls this after each add. For example, with
        // maxItems 3, a fourth distinct key brings Count to 4, and the entry with the earliest
        // TimeCreated is removed.
        if (storageItems.Count > maxItems)
        {
            storageItems.TryRemove(storageItems.OrderBy(x => x.Value.Metadata.TimeCreated).First().Key, out _);
        }
    }

    /// <summary>
    /// Re-storing the same element gives it fresh metadata, which moves its TimeCreated forward. A
    /// missing key is left absent and is not created.
    /// </summary>
    public void Refresh(TKey key)
    {
        var element = Get(key);
        if (element is null)
        {
            return;
        }

        Set(key, element);
    }

    public void Remove(TKey key)
    {
        storageItems.TryRemove(key, out _);
    }
}
