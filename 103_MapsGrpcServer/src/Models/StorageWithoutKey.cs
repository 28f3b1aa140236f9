/*
 * Keeps items in insertion order under one lock; Set appends and then trims, and GetAll copies out
 * the metadata and value pairs.
 */
namespace Maps.Grpc.Server.Models;

/// <summary>
/// Thread-safe list of items, each with its own metadata; maxItems of zero means no limit.
/// </summary>
public class StorageWithoutKey<TValue> where TValue : class
{
    private readonly List<StorageItem<TValue>> storageItems;
    private readonly int maxItems;

    public StorageWithoutKey(int maxItems = 0)
    {
        storageItems = new List<StorageItem<TValue>>();
        this.maxItems = maxItems;
    }

    public void Set(TValue value)
    {
        lock (storageItems)
        {
            storageItems.Add(new StorageItem<TValue>(value));
            // With maxItems 3, the fourth Set makes Count 4, so the item with the earliest
            // TimeCreated is dropped and 3 remain.
            ShrinkStorage();
        }
    }

    public List<(IStorageItemMetaData, TValue)> GetAll()
    {
        lock (storageItems)
        {
            return storageItems
                .Select(x => (x.Metadata, x.Element))
                .ToList();
        }
    }

    /// <summary>
    /// Takes no lock itself, so it relies on Set already holding the lock.
    /// </summary>
    private void ShrinkStorage()
    {
        if (maxItems == 0 || storageItems.Count <= maxItems)
        {
            return;
        }

        storageItems.Remove(storageItems.OrderBy(x => x.Metadata.TimeCreated).First());
    }
}
