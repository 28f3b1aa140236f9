// Stand-in for Rendario.Wpf.Collections.INotifyingSelectableKeyedList of the host's WPF library: a
// notifying list of keyed items, one of which is selected.
using System.Collections.Generic;

namespace Rendario.Wpf.Collections
{
    public interface INotifyingSelectableKeyedList<T, TKey> : IList<T>
    {
        T SelectedItem { get; set; }
    }
}
