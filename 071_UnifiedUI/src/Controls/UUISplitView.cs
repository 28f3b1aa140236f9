/*
 * A DockPanel that works as a navigation pane, either pinned open or collapsed to a column of
 * icons that can be expanded. When initialized it inserts a main item at index 0 that acts as the
 * expand toggle. While IsExpandedMode is false, the panel keeps a 38-unit minimum width, the main
 * item toggles expansion, and losing focus collapses the panel unless a search item holds focus.
 * ExpandPanel and CollapsePanel set IsExpanded on the view and on every child item and show or
 * hide separators; child items call them on their own clicks.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace UnifiedUI.Controls
{
    [ContentProperty("Children")]
    [DefaultProperty("Children")]
    public class UUISplitView : DockPanel
    {
        public UUISplitView()
            : base()
        {
            // Initialized fires after the children declared in XAML are added, which is why the
            // main item can be put in front of them.
            Initialized += UUISplitView_Initialized;
            Loaded += UUISplitView_Loaded;
            LostFocus += UUISplitView_LostFocus;
        }

        private void UUISplitView_Loaded(object sender, RoutedEventArgs e)
        {
            UpdateView(IsExpandedMode);
        }

        private void UUISplitView_Initialized(object sender, EventArgs e)
        {
            // FindResource throws if no resource has this key; a resource of another type gives a
            // null Icon.
            ControlTemplate icon = FindResource("viewer.panel.control") as ControlTemplate;
            MainSplitItem = new UUISplitViewItem
                            {
                                Icon = icon,
                                IsMain = true
                            };

            if (Children != null)
                Children.Insert(0, MainSplitItem);

            // Later changes to IsExpandedMode update the MinWidth and the main item click wiring
            // in OnIsExpandedModeChanged.
            if (!IsExpandedMode)
            {
                MinWidth = defaultItemSize;
                MainSplitItem.Click += MainSplitItem_Click;
            }
        }

        private void UUISplitView_LostFocus(object sender, RoutedEventArgs e)
        {
            if (!IsExpandedMode)
            {
                // LostFocus bubbles, so this runs whenever any descendant loses focus; only direct
                // children that are search items and are themselves focused keep the panel open.
                foreach (object obj in ((UUISplitView)sender).Children)
                {
                    if (obj is UUISplitViewSearchItem && ((UUISplitViewSearchItem)obj).IsFocused)
                        return;
                }

                CollapsePanel();
            }
        }

        private void MainSplitItem_Click(object sender, RoutedEventArgs e)
        {
            if (IsExpanded)
                CollapsePanel();
            else ExpandPanel();
        }

        /// <summary>
        /// Null until the Initialized handler runs, so a mode change before that skips the click
        /// and MinWidth wiring, which the Initialized handler then applies.
        /// </summary>
        public static readonly DependencyProperty MainSplitItemProperty = DependencyProperty.Register
            ("MainSplitItem", typeof(UUISplitViewItem), typeof(UUISplitView), new PropertyMetadata(null));
        public UUISplitViewItem MainSplitItem
        {
            get { return (UUISplitViewItem)GetValue(MainSplitItemProperty); }
            set { SetValue(MainSplitItemProperty, value); }
        }

        /// <summary>
        /// The owner type given here is UUISplitView.
        /// </summary>
        public static readonly DependencyProperty PanelPlacementProperty = DependencyProperty.Register("PanelPlacement",
          typeof(PanelPlacementMode), typeof(UUISplitView), new PropertyMetadata(PanelPlacementMode.Right));
        public PanelPlacementMode PanelPlacement
        {
            get { return (PanelPlacementMode)GetValue(PanelPlacementProperty); }
            set { SetValue(PanelPlacementProperty, value); }
        }

        public static readonly DependencyProperty IsExpandedModeProperty = DependencyProperty.Register("IsExpandedMode", typeof(bool), typeof(UUISplitView), new PropertyMetadata(false, OnIsExpandedModeChanged));

        private static void OnIsExpandedModeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            UUISplitView view = (UUISplitView)d;
            bool value = (bool)e.NewValue;
            if (view.MainSplitItem != null)
            {
                // Detaching first keeps the handler attached at most once: going false, true,
                // false detaches, clears MinWidth, detaches again with no effect, then sets 38 and
                // attaches once.
                view.MainSplitItem.Click -= view.MainSplitItem_Click;
                // Clearing rather than setting zero lets MinWidth fall back to any style or
                // default value.
                if (value)
                    view.ClearValue(MinWidthProperty);
                else
                {
                    view.MinWidth = view.defaultItemSize;
                    view.MainSplitItem.Click += view.MainSplitItem_Click;
                }
            }
            view.UpdateView(value);
        }
        public bool IsExpandedMode
        {
            get { return (bool)GetValue(IsExpandedModeProperty); }
            // Callers that set IsExpandedMode through a binding or a style go through SetValue;
            // the property-changed callback updates the panel in that case.
            set
            {
                SetValue(IsExpandedModeProperty, value);
                UpdateView(value);
            }
        }

        /// <summary>
        /// IsExpanded is the current state; IsExpandedMode only decides whether the panel may
        /// collapse.
        /// </summary>
        public static readonly DependencyProperty IsExpandedProperty = DependencyProperty.Register("IsExpanded", typeof(bool), typeof(UUISplitView), new PropertyMetadata(false));
        public bool IsExpanded
        {
            get { return (bool)GetValue(IsExpandedProperty); }
            set { SetValue(IsExpandedProperty, value); }
        }

        /// <summary>
        /// Minimum width of the collapsed panel, matching the 38 by 38 minimum size each
        /// UUISplitViewItem gives itself.
        /// </summary>
        double defaultItemSize = 38;
        /// <summary>
        /// Expands without checking IsExpandedMode, so it serves both the pinned state and a
        /// temporary expansion of a collapsed panel.
        /// </summary>
        internal void ExpandPanel()
        {
            IsExpanded = true;

            foreach (object obj in Children)
            {
                if (obj is UUISplitViewItem)
                {
                    ((UUISplitViewItem)obj).IsExpanded = IsExpanded;
                }
                else if (obj is UUISplitViewSeparator)
                {
                    ((UUISplitViewSeparator)obj).Visibility = Visibility.Visible;
                }
            }
        }

        internal void CollapsePanel()
        {
            // In expanded mode nothing collapses the panel, whether the call comes from an item
            // click or from loss of focus.
            if (IsExpandedMode)
                return;

            IsExpanded = false;

            foreach (object obj in Children)
            {
                if (obj is UUISplitViewItem)
                {
                    ((UUISplitViewItem)obj).IsExpanded = IsExpanded;
                }
                else if (obj is UUISplitViewSeparator)
                {
                    ((UUISplitViewSeparator)obj).Visibility = Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Runs on Loaded and on each mode change, so the children take the state that
        /// IsExpandedMode asks for.
        /// </summary>
        private void UpdateView(bool value)
        {
            if (value)
                ExpandPanel();
            else CollapsePanel();
        }
    }
}
