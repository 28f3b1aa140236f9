/*
 * Scrolls a ListBox to its selected item and gives that item's container logical focus when a bool
 * attached property turns true, then sets the property back to false so it works as a one-shot
 * trigger. All work is queued with BeginInvoke on the dispatcher, so it runs after the current
 * change has finished.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Behavior
{
    public static class ListBoxBehavior
    {
        public static DependencyProperty ShowSelectedItemProperty { get; } = DependencyProperty.RegisterAttached("ShowSelectedItem", typeof(bool), typeof(ListBoxBehavior), new UIPropertyMetadata(false, OnShowSelectedItemChanged));

        public static bool GetShowSelectedItem(Selector selector)
        {
            return (bool)selector.GetValue(ShowSelectedItemProperty);
        }

        public static void SetShowSelectedItem(Selector selector, bool value)
        {
            selector.SetValue(ShowSelectedItemProperty, value);
        }

        private static void OnShowSelectedItemChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            // Any Selector other than a ListBox is ignored, because the scroll call is taken from
            // ListBox.ScrollIntoView.
            if (!(sender is ListBox listBox))
            {
                return;
            }

            if (!(e.NewValue is bool))
            {
                return;
            }

            if (!((bool)e.NewValue))
            {
                return;
            }

            int index = listBox.Items.IndexOf(listBox.SelectedItem);
            // With no selection, IndexOf returns -1, so only the reset is queued and the flag
            // still returns to false.
            if (index == -1)
            {
                listBox.Dispatcher.BeginInvoke(new Action(() => { SetShowSelectedItem(listBox, false); }));
                return;
            }

            ScrollIntoView(listBox, index, listBox.ScrollIntoView, () => { SetShowSelectedItem(listBox, false); });
        }

        private static void ScrollIntoView(ItemsControl selector, int index, Action<object> scrollIntoView, Action post)
        {
            selector.Dispatcher.BeginInvoke(new Action(() =>
            {
                selector.UpdateLayout();
                scrollIntoView(selector.Items[index]);

                // UpdateLayout and the scroll come first so that the container at this index has
                // been generated before it is looked up.
                var element = (UIElement)selector.ItemContainerGenerator.ContainerFromIndex(index);
                // Making the container its own focus scope and its own focused element sets
                // logical focus inside it.
                FocusManager.SetIsFocusScope(element, true);
                FocusManager.SetFocusedElement(element, element);
                post();
            }));
        }
    }
}
