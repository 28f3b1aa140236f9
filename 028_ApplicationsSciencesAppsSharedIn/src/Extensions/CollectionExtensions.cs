/*
 * Extension helpers for collections: appending a sequence item by item, disposing each element,
 * and emptying a collection of disposables.
 */
namespace Applications.SciencesAppsShared.Infrastructure.Common.Extensions;

public static class CollectionExtensions
{
    public static void AddRange<T>(this ICollection<T> collection, IEnumerable<T> items)
    {
        foreach (var item in items)
            collection.Add(item);   
    }

    public static void DisposeItems<T>(this ICollection<T> disposables)
        where T : IDisposable
    {
        // Dispose all the disposables in the list
        foreach (var disposable in disposables)
        {
            disposable.Dispose();
        }
    }

    public static void Reset<T>(this ICollection<T> disposables)
        where T : IDisposable
    {
        // Items are disposed before Clear because once cleared the collection no longer holds
        // them, so they could not be reached for disposal.
        disposables.DisposeItems();
        disposables.Clear();
    }

}
