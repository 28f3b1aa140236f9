// Stand-in for Rendario.Wpf.Collections.NotifyingList of the host's WPF library: a list that
// notifies its changes, and takes several items at once.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Rendario.Wpf.Collections
{
    public class NotifyingList<T> : ObservableCollection<T>
    {
        public void Add(IEnumerable<T> items)
        {
            foreach (T item in new List<T>(items))
            {
                Add(item);
            }
        }
    }
}
