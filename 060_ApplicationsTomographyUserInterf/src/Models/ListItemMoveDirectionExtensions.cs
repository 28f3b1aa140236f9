/*
 * Decides whether a list item can be moved in a requested direction, either from its index or by
 * looking the item up in the list.
 */
namespace Applications.Tomography.UserInterfaceWpf.Models
{
    public static class ListItemMoveDirectionExtensions
    {
        public static bool CanExecute(this ListItemMoveDirection? moveDirection, int itemIndex, int itemsCount)
        {
            // An out-of-range index yields false, and so does the -1 that a failed lookup returns
            // or any index into an empty list.
            if (itemIndex < 0 || itemIndex >= itemsCount)
            {
                return false;
            }

            // A null direction, or an enum value not listed below, falls through to false.
            if (moveDirection.HasValue)
            {
                switch (moveDirection.Value)
                {
                    case ListItemMoveDirection.Up:
                    case ListItemMoveDirection.Top:
                        return itemIndex > 0;
                    case ListItemMoveDirection.Down:
                    case ListItemMoveDirection.Bottom:
                        // Example with 3 items: index 0 can go down but not up, and index 2 can go
                        // up but not down.
                        return itemIndex < itemsCount - 1;
                }
            }

            return false;
        }

        public static bool CanExecute<T>(this ListItemMoveDirection? moveDirection, T item, System.Collections.Generic.IList<T> items)
        {
            return CanExecute(moveDirection, items.IndexOf(item), items.Count);
        }
    }
}
