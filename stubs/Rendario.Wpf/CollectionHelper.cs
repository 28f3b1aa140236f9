// Stand-in for Rendario.Wpf.Collections.CollectionHelper of the host's WPF library: operations on
// collections of selectable items.
using System.Collections.Generic;

namespace Rendario.Wpf.Collections
{
    public static class CollectionHelper
    {
        public static void SelectAll<T>(IEnumerable<T> items) where T : ISelectable
        {
            foreach (T item in items)
            {
                item.IsSelected = true;
            }
        }
    }
}
