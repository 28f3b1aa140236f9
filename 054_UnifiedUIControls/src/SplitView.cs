/*
 * A DockPanel that works as a collapsible navigation pane made of SplitViewItem children, with
 * optional separators and a search item. On Initialized it inserts two built-in items at the
 * front: a Back item at index 0 and a Menu item at index 1. Unless StaysOpen is set, the Menu
 * item's click toggles the pane. Every registered property change runs OnApplyTemplate, which
 * recomputes item visibility, the back chevron, minimum sizes and edge margins. ExpandPanel and
 * CollapsePanel write IsExpanded to the panel and to its items and show or hide the separators.
 * The pane collapses when it loads, when focus leaves its items and, from SplitViewItem, after a
 * normal item is clicked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using UnifiedUI.Utils;

namespace UnifiedUI.Controls
{
    [ContentProperty("Children")]
    [DefaultProperty("Children")]
    public class SplitView : DockPanel
    {
        public SplitViewItem MainSplitViewItem
        {
            get => (SplitViewItem)GetValue(MainSplitItemProperty);
            set => SetValue(MainSplitItemProperty, value);
        }

        public SplitViewItem BackSplitViewItem
        {
            get => (SplitViewItem)GetValue(BackSplitViewItemProperty);
            set => SetValue(BackSplitViewItemProperty, value);
        }

        public PanelPlacementMode PanelPlacement
        {
            get => (PanelPlacementMode)GetValue(PanelPlacementProperty);
            set => SetValue(PanelPlacementProperty, value);
        }

        /// <summary>
        /// The setter collapses an expanded pane when StaysOpen is turned off. Only assignments
        /// through this CLR setter do that; bindings and styles write the dependency property
        /// directly and only cause a refresh.
        /// </summary>
        public bool StaysOpen
        {
            get => (bool)GetValue(StaysOpenProperty);
            set
            {
                SetValue(StaysOpenProperty, value);
                if (!StaysOpen && IsExpanded)
                    CollapsePanel();
            }

        }
        public bool IsExpanded
        {
            get => (bool)GetValue(IsExpandedProperty);
            set => SetValue(IsExpandedProperty, value);
        }

        public ButtonSizeEnum Size
        {
            get => (ButtonSizeEnum)GetValue(SizeProperty);
            set => SetValue(SizeProperty, value);
        }

        public bool HasMainMenu
        {
            get => (bool)GetValue(HasMainMenuProperty);
            set => SetValue(HasMainMenuProperty, value);
        }

        public bool HasBackMenu
        {
            get => (bool)GetValue(HasBackMenuProperty);
            set => SetValue(HasBackMenuProperty, value);
        }

        #region Dependency property
        public static readonly DependencyProperty MainSplitItemProperty =
            DependencyProperty.Register("MainSplitViewItem", typeof(SplitViewItem), typeof(SplitView), new PropertyMetadata(null));

        public static readonly DependencyProperty BackSplitViewItemProperty =
            DependencyProperty.Register("BackSplitViewItem", typeof(SplitViewItem), typeof(SplitView), new PropertyMetadata(null));

        /// <summary>
        /// Defaults to Right. Every property registered below shares the PropertyChanged callback,
        /// which reruns OnApplyTemplate.
        /// </summary>
        public static readonly DependencyProperty PanelPlacementProperty =
           DependencyProperty.Register("PanelPlacement", typeof(PanelPlacementMode), typeof(SplitView), new PropertyMetadata(PanelPlacementMode.Right, new PropertyChangedCallback(PropertyChanged)));

        public static readonly DependencyProperty StaysOpenProperty =
            DependencyProperty.Register("StaysOpen", typeof(bool), typeof(SplitView), new PropertyMetadata(false, new PropertyChangedCallback(PropertyChanged)));

        public static readonly DependencyProperty IsExpandedProperty =
            DependencyProperty.Register("IsExpanded", typeof(bool), typeof(SplitView), new PropertyMetadata(false, new PropertyChangedCallback(PropertyChanged)));

        /// <summary>
        /// Defaults to Medium. Its description string is used as the resource key for the minimum
        /// item size, a double.
        /// </summary>
        public static readonly DependencyProperty SizeProperty =
           DependencyProperty.Register("Size", typeof(ButtonSizeEnum), typeof(SplitView), new PropertyMetadata(ButtonSizeEnum.Medium, new PropertyChangedCallback(PropertyChanged)));

        public static readonly DependencyProperty HasMainMenuProperty =
           DependencyProperty.Register("HasMainMenu", typeof(bool), typeof(SplitView), new PropertyMetadata(true, new PropertyChangedCallback(PropertyChanged)));

        public static readonly DependencyProperty HasBackMenuProperty =
           DependencyProperty.Register("HasBackMenu", typeof(bool), typeof(SplitView), new PropertyMetadata(false, new PropertyChangedCallback(PropertyChanged)));

        #endregion

        public SplitView()
        {
            // Initialized builds the built-in items, Loaded collapses the pane, and LostFocus
            // collapses it when focus leaves it.
            Initialized += SplitView_Initialized;
            Loaded += SplitView_Loaded;
            LostFocus += SplitView_LostFocus;
            System.Windows.Automation.Peers.UIElementAutomationPeer.CreatePeerForElement(this);
        }

        /// <summary>
        /// The pane always starts collapsed, even if IsExpanded was set in markup.
        /// </summary>
        private void SplitView_Loaded(object sender, RoutedEventArgs e) => CollapsePanel();

        // Run to initialize the control
        private void SplitView_Initialized(object sender, EventArgs e)
        {
            // Each of these FindResource lookups throws if the key is not found. The chevron
            // chosen here is replaced by OnApplyTemplate, which runs at the end of this method.
            ControlTemplate backTemplate = null;
            var menuTemplate = FindResource("action.menu") as ControlTemplate;
            if (PanelPlacement == PanelPlacementMode.Right)
                backTemplate = FindResource("chevron.right") as ControlTemplate;
            else
                backTemplate = FindResource("chevron.left") as ControlTemplate;

            BackSplitViewItem = new SplitViewItem { Icon = backTemplate, ItemType = ItemTypeEnum.Back };
            if (!HasMainMenu) BackSplitViewItem.Visibility = Visibility.Collapsed;
            // Inserting at 0 and then 1 puts Back first and Menu second, ahead of any items
            // declared in XAML.
            Children.Insert(0, BackSplitViewItem);
            MainSplitViewItem = new SplitViewItem { Icon = menuTemplate, ItemType = ItemTypeEnum.Menu };
            if (!HasMainMenu) MainSplitViewItem.Visibility = Visibility.Collapsed;

            Children.Insert(1, MainSplitViewItem);

            // Whether the Menu item toggles the pane is decided once, from StaysOpen at
            // initialization.
            if (!StaysOpen) MainSplitViewItem.Click += MainSplitItem_Click;

            // Applies visibility, icons, sizes and margins now that the built-in items exist.
            OnApplyTemplate();
        }

        // When lose focus to the main panel, this will try to automatically collapse the panel
        private void SplitView_LostFocus(object sender, RoutedEventArgs e)
        {
            // LostFocus bubbles up from child elements. The pane stays open while any item still
            // has keyboard focus inside it; it collapses only when the pane is expanded, StaysOpen
            // is false and no item holds focus.
            var checkFocusedItem = false;
            foreach (var item in ((SplitView)sender).Children)
            {
                if (item is SplitViewItem spItem && spItem.IsKeyboardFocusWithin)
                {
                    checkFocusedItem = true;
                }
            }
            if (!StaysOpen && IsExpanded && !checkFocusedItem)
                CollapsePanel();
        }

        // Handler for the MainSplitItem click event
        private void MainSplitItem_Click(object sender, RoutedEventArgs e)
        {
            if (IsExpanded)
                CollapsePanel();
            else
                ExpandPanel();
        }

        #region Scaffolding
        // Refresh visual behavior when a property is changed
        static void PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) =>
            (d as SplitView)?.OnApplyTemplate();
        // This will update item visibility, placement and apply the minimum width and height
        public override void OnApplyTemplate()
        {
            // PropertyChanged also lands here, and so does every ExpandPanel and CollapsePanel,
            // because they set IsExpanded.
            base.OnApplyTemplate();

            // The Menu item follows HasMainMenu and the Back item follows HasBackMenu. Default
            // items keep their own visibility.
            foreach (var item in Children)
            {
                if (item is SplitViewItem spItem)
                {
                    if (spItem.ItemType == ItemTypeEnum.Menu)
                    {
                        spItem.Visibility = HasMainMenu ? Visibility.Visible : Visibility.Collapsed;
                    }
                    else if (spItem.ItemType == ItemTypeEnum.Back)
                    {
                        spItem.Visibility = HasBackMenu ? Visibility.Visible : Visibility.Collapsed;
                    }
                }
            }

            // Left placement aligns the pane to the right and shows chevron.right. Any other
            // placement, including the default Right, aligns it to the left and shows
            // chevron.left.
            switch (PanelPlacement)
            {
                case PanelPlacementMode.Left:
                    HorizontalAlignment = HorizontalAlignment.Right;
                    if (BackSplitViewItem is not null)
                        BackSplitViewItem.Icon = FindResource("chevron.right") as ControlTemplate;
                    break;
                default:
                    HorizontalAlignment = HorizontalAlignment.Left;
                    if (BackSplitViewItem is not null)
                        BackSplitViewItem.Icon = FindResource("chevron.left") as ControlTemplate;
                    break;
            }

            // The unboxing cast requires the size resource to be a double.
            var minSize = (double)FindResource(Size.GetDescription());
            foreach (var item in Children)
            {
                if (item is SplitViewItem spItem)
                {
                    spItem.MinHeight = minSize;
                    spItem.MinWidth = minSize;
                }
            }
            // Example: with Medium resolving to 32, every item gets MinWidth and MinHeight of 32
            // and the pane gets a MinWidth of 48. The first visible item gets a top margin of 8,
            // the last a bottom margin of 8, and the ones between get none. With a single visible
            // item, only the top margin is set. With Large, the pane's MinWidth equals minSize and
            // margins are left unchanged.
            if (Size != ButtonSizeEnum.Large)
            {
                MinWidth = minSize + minSize / 2;

                var childrenList = new List<SplitViewItem>();
                foreach (var item in Children)
                {
                    if (item is SplitViewItem spItem && spItem.Visibility == Visibility.Visible)
                    {
                        childrenList.Add(spItem);
                        // Only visible items are counted for margins, and each one reapplies its
                        // command bindings.
                        spItem.OnApplyTemplate();
                    }
                }
                for (int i = 0; i < childrenList.Count; i++)
                {
                    var item = childrenList[i];
                    if (item is not null)
                    {
                        if (i == 0)
                        {
                            item.Margin = new Thickness(0, minSize / 4, 0, 0);
                        }
                        else if (i == childrenList.Count - 1)
                        {
                            item.Margin = new Thickness(0, 0, 0, minSize / 4);
                        }
                        else
                        {
                            item.Margin = new Thickness(0);
                        }
                    }
                }
            }
            else
                MinWidth = minSize;
        }
        #endregion Template

        #region Handlers
        // When the panel is expanded, let's update all sub-elements
        internal void ExpandPanel()
        {
            // Setting IsExpanded here triggers a refresh before the children are updated. A search
            // item is also cleared every time the pane expands.
            IsExpanded = true;
            foreach (var child in Children)
            {
                if (child is SplitViewSearchItem spSearchItem)
                {
                    spSearchItem.IsExpanded = IsExpanded;
                    spSearchItem.Clear();
                }
                else if (child is SplitViewItem spItem)
                    spItem.IsExpanded = IsExpanded;
                else if (child is SplitViewSeparator sep)
                    sep.Visibility = Visibility.Visible;
            }
        }

        // When the panel is collapsed, let's update all sub-elements
        internal void CollapsePanel()
        {
            // Collapsing writes false to every item and hides the separators. Search items are not
            // cleared here.
            IsExpanded = false;
            foreach (var child in Children)
            {
                if (child is SplitViewItem spItem)
                    spItem.IsExpanded = IsExpanded;
                else if (child is SplitViewSeparator sep)
                    sep.Visibility = Visibility.Collapsed;
            }
        }
        #endregion Handlers
    }
}
