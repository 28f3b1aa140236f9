/*
 * ObservableCollection that adds many items with one Reset notification instead of one event per
 * item, which keeps bound lists cheap to replace on every polling cycle.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;


namespace Maps.Grpc.Monitor;

public class RangeObservableCollection<T> : ObservableCollection<T>
{
    public RangeObservableCollection () : base()
    {
    }

    public RangeObservableCollection (IEnumerable<T> collection) : base(collection)
    {
    }

    public RangeObservableCollection (List<T> list) : base(list)
    {
    }

    public void AddRange (IEnumerable<T> range)
    {
        foreach (var item in range)
        {
            // Writing to Items skips the per-item notifications. The three events below announce
            // the change once, even when range is empty.
            Items.Add(item);
        }
        OnPropertyChanged(new PropertyChangedEventArgs("Count"));
        OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
        OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
    }

    public void Refill (IEnumerable<T> range)
    {
        // Clearing Items raises nothing by itself; the Reset from AddRange makes bindings reread
        // the whole list.
        Items.Clear();
        AddRange(range);
    }
}
