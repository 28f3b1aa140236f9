// Stand-in for Rendario.Wpf.Collections.NotifyingSelectableKeyedList of the host's WPF library: the
// list of keyed items that the host fills, with its selected item.
using System.ComponentModel;

namespace Rendario.Wpf.Collections
{
    public class NotifyingSelectableKeyedList<T, TKey> : NotifyingList<T>, INotifyingSelectableKeyedList<T, TKey>
    {
        private T selectedItem;

        public T SelectedItem
        {
            get { return selectedItem; }
            set
            {
                selectedItem = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(SelectedItem)));
            }
        }
    }
}
