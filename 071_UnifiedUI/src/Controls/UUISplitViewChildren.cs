/*
 * Defines the children of UUISplitView. UUISplitViewItem is a RadioButton with an icon template,
 * an initial letter taken from its content and an IsExpanded flag set by the parent; clicking an
 * item that is not the main one collapses the parent. UUISplitViewSearchItem adds a search box
 * found in its template, re-raises the box's click as a bubbling SearchClick event and expands the
 * parent when the item or the box is clicked or the box gets focus. UUISplitViewSeparator is the
 * type the parent shows or hides. Both item types cast their logical Parent to UUISplitView and
 * need it to be one.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using UnifiedUI.Utils.Helpers;

namespace UnifiedUI.Controls
{
    public class UUISplitViewSearchItem : UUISplitViewItem
    {
        /// <summary>
        /// Bubbles from the item, so a handler on the split view or any ancestor receives search
        /// clicks.
        /// </summary>
        public static RoutedEvent SearchClickEvent = EventManager.RegisterRoutedEvent("SearchClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(UUISplitViewSearchItem));
        public event RoutedEventHandler SearchClick
        {
            add { AddHandler(SearchClickEvent, value); }
            remove { RemoveHandler(SearchClickEvent, value); }
        }

        #region Commands

        public static readonly DependencyProperty SearchCommandProperty = DependencyProperty.Register("SearchCommand",
            typeof(ICommand), typeof(UUISplitViewSearchItem), new PropertyMetadata(null));
        public ICommand SearchCommand
        {
            get { return (ICommand)GetValue(SearchCommandProperty); }
            set { SetValue(SearchCommandProperty, value); }
        }

        public static readonly DependencyProperty SearchCommandParameterProperty = DependencyProperty.Register("SearchCommandParameter", typeof(object), typeof(UUISplitViewSearchItem), new PropertyMetadata(null));
        public object SearchCommandParameter
        {
            get { return GetValue(SearchCommandParameterProperty); }
            set { SetValue(SearchCommandParameterProperty, value); }
        }

        public static readonly DependencyProperty SearchCommandTargetProperty = DependencyProperty.Register("SearchCommandTarget", typeof(IInputElement), typeof(UUISplitViewSearchItem), new PropertyMetadata(null));
        public IInputElement SearchCommandTarget
        {
            get { return (IInputElement)GetValue(SearchCommandTargetProperty); }
            set { SetValue(SearchCommandTargetProperty, value); }
        }

        #endregion

        public UUISplitViewSearchItem()
        {
            Loaded += UUISplitViewSearchItem_Loaded;
        }

        /// <summary>
        /// The base constructor subscribes its own Loaded handler first, so the base sets GroupName
        /// to SplitView and this handler then replaces it with SearchItem, keeping the search item
        /// out of the navigation group.
        /// </summary>
        private void UUISplitViewSearchItem_Loaded(object sender, RoutedEventArgs e)
        {
            GroupName = "SearchItem";
            Icon = (ControlTemplate)FindResource("action.search");
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            ActionTextBox actionBox = TreeHelper.FindChild<ActionTextBox>(this, "ActionTextBox");

            if (actionBox != null)
            {
                actionBox.Watermark = "Search...";

                // Passing true makes DefaultHandledAction run even when the box has already marked
                // the Click or GotFocus event handled.
                actionBox.AddHandler(Button.ClickEvent, new RoutedEventHandler(DefaultHandledAction), true);
                actionBox.AddHandler(GotFocusEvent, new RoutedEventHandler(DefaultHandledAction), true);

                actionBox.Click += ActioButton_Click;
            }
        }


        private void ActioButton_Click(object sender, RoutedEventArgs e)
        {
            // Reuses the incoming arguments, changing only their routed event, and raises them
            // from this item.
            e.RoutedEvent = SearchClickEvent;
            RaiseEvent(e);
        }

        /// <summary>
        /// For search items this override also serves the Button.ClickEvent handler that the base
        /// Loaded handler adds. Unlike the base, it only focuses the text box and expands the
        /// parent, never collapsing it; for the item itself it stops after focusing when the item
        /// is already expanded.
        /// </summary>
        internal override void DefaultHandledAction(object sender, RoutedEventArgs e)
        {
            if(sender is UUISplitViewSearchItem)
            {
                UUISplitViewSearchItem i = (UUISplitViewSearchItem)sender;
                TextBox tb = TreeHelper.FindChild<TextBox>(i, "PART_TextBox");
                tb.Focus();

                if (i.IsExpanded)
                    return;

                ((UUISplitView)i.Parent).ExpandPanel();

            }
            else if(sender is ActionTextBox)
            {
                TextBox tb = TreeHelper.FindChild<TextBox>((ActionTextBox)sender, "PART_TextBox");
                tb.Focus();
                ((UUISplitView)Parent).ExpandPanel();
            }
        }
    }

    /// <summary>
    /// Separators are shown by ExpandPanel and collapsed by CollapsePanel.
    /// </summary>
    public class UUISplitViewSeparator : Separator
    {
        public UUISplitViewSeparator()
            : base()
        { }
    }

    public class UUISplitViewItem : RadioButton
    {
        public static readonly DependencyProperty IconProperty = DependencyProperty.Register
            ("Icon", typeof(ControlTemplate), typeof(UUISplitViewItem), new PropertyMetadata(null));
        public ControlTemplate Icon
        {
            get { return (ControlTemplate)GetValue(IconProperty); }
            set { SetValue(IconProperty, value); }
        }

        /// <summary>
        /// Filled on Loaded with the first character of the content's string form, for example S
        /// for Settings; left null when that string is empty.
        /// </summary>
        public static readonly DependencyProperty InitialLetterProperty = DependencyProperty.Register
            ("InitialLetter", typeof(string), typeof(UUISplitViewItem), new PropertyMetadata(null));
        public string InitialLetter
        {
            get { return (string)GetValue(InitialLetterProperty); }
            set { SetValue(InitialLetterProperty, value); }
        }

        public static readonly DependencyProperty IsMainProperty = DependencyProperty.Register("IsMain", typeof(bool), typeof(UUISplitViewItem), new PropertyMetadata(false));
        internal bool IsMain
        {
            get { return (bool)GetValue(IsMainProperty); }
            set { SetValue(IsMainProperty, value); }
        }

        /// <summary>
        /// Set by the parent's ExpandPanel and CollapsePanel for every item.
        /// </summary>
        public static readonly DependencyProperty IsExpandedProperty = DependencyProperty.Register("IsExpanded", typeof(bool), typeof(UUISplitViewItem), new PropertyMetadata(false));
        public bool IsExpanded
        {
            get { return (bool)GetValue(IsExpandedProperty); }
            set { SetValue(IsExpandedProperty, value); }
        }

        double defaultItemSize = 38;
        public UUISplitViewItem()
            : base()
        {
            Loaded += UUISplitViewItem_Loaded;
            MinHeight = MinWidth = defaultItemSize;
        }

        private void UUISplitViewItem_Loaded(object sender, RoutedEventArgs e)
        {
            // Passing true lets the handler see clicks that the radio button or its content
            // already marked handled.
            this.AddHandler(Button.ClickEvent, new RoutedEventHandler(DefaultHandledAction), true);

            if (Content != null && !string.IsNullOrEmpty(Content.ToString()))
                InitialLetter = Content.ToString().Substring(0, 1);

            // The main item keeps no group name, so checking it does not uncheck the selected
            // navigation item in the SplitView group.
            if (!IsMain)
                GroupName = "SplitView";
        }

        /// <summary>
        /// The sender is the item the handler was added to. The main item is left to the parent's
        /// toggle handler, and CollapsePanel itself does nothing in expanded mode.
        /// </summary>
        internal virtual void DefaultHandledAction(object sender, RoutedEventArgs e)
        {
            var item = (UUISplitViewItem)sender;
            if (!item.IsMain)
                ((UUISplitView)item.Parent).CollapsePanel();
        }
    }
}
