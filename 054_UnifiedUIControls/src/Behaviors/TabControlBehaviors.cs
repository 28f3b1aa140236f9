/*
 * Passes a tab control's IsHighlighted flag down to each of its TabItem containers through
 * TabItemBehaviors.SetIsHighlighted. If the control is not loaded when the flag changes, the work
 * waits for a Loaded handler that reads the current value at that time. Changes made after loading
 * are applied at once.
 */
using System.Windows;
using System.Windows.Controls;
using UnifiedUI.Utils.Helpers;

namespace UnifiedUI.Controls.Behaviors
{
    public static class TabControlBehaviors
    {

        public static readonly DependencyProperty IsHighlightedProperty =
            DependencyProperty.RegisterAttached("IsHighlighted", typeof(bool), typeof(TabControlBehaviors),
            new PropertyMetadata(false, IsHighlightedChanged));

        public static bool GetIsHighlighted(TabControl tabControl)
        {
            return (bool)tabControl.GetValue(IsHighlightedProperty);
        }

        public static void SetIsHighlighted(TabControl tabControl, bool value)
        {
            tabControl.SetValue(IsHighlightedProperty, value);
        }

        private static void IsHighlightedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is TabControl tabControl)
            {
                // Before loading, containers for data-bound items may not exist yet, and
                // ContainerFromItem would return null for them.
                if (!tabControl.IsLoaded)
                {
                    // Several changes before loading each add a subscription. Every one of them
                    // reads the latest value, so the end state is the last value set.
                    tabControl.Loaded += TabControl_Loaded;
                }
                else
                {
                    UpdateTabItemsHighlight(tabControl, (bool)e.NewValue);
                }
            }
        }

        private static void TabControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (sender is TabControl tabControl)
            {
                // Unsubscribing first makes this run once, not again each time the control is
                // reloaded.
                tabControl.Loaded -= TabControl_Loaded;
                UpdateTabItemsHighlight(tabControl, GetIsHighlighted(tabControl));
            }
        }

        private static void UpdateTabItemsHighlight(TabControl tabControl, bool isHighlighted)
        {
            foreach (var tabItem in tabControl.Items)
            {
                // Data-bound items are mapped to their generated TabItem containers.
                var container = tabItem as TabItem ?? tabControl.ItemContainerGenerator.ContainerFromItem(tabItem) as TabItem;
                // Items whose container has not been generated are skipped and keep their previous
                // flag.
                if (container != null)
                {
                    TabItemBehaviors.SetIsHighlighted(container, isHighlighted);
                }
            }
        }

    }
}
