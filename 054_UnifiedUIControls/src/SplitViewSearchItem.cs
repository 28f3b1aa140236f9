/*
 * Makes a split-view item that hosts a search box. Once loaded, it finds the templated
 * ActionTextBox and forwards the box's click as a bubbling SearchClick event and its focus as
 * GotFocus from this item. It also expands the parent SplitView when the box is clicked or
 * focused. OnApplyTemplate binds the box's Command, CommandParameter and CommandTarget to this
 * item's Search properties, so callers set those here rather than on the box. The action field is
 * state shared by Loaded, OnApplyTemplate, Unloaded and Clear, and it stays null until the named
 * child can be found.
 */
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using UnifiedUI.Utils.Helpers;

namespace UnifiedUI.Controls
{
    public class SplitViewSearchItem : SplitViewItem
    {
        /// <summary>
        /// Inner search box, found by name in the visual tree; null until a lookup succeeds.
        /// </summary>
        private ActionTextBox action;

        /// <summary>
        /// Bubbles up from this item, so ancestors can handle the search click without reaching
        /// into the template.
        /// </summary>
        public static RoutedEvent SearchClickEvent = EventManager.RegisterRoutedEvent("SearchClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SplitViewSearchItem));

        public event RoutedEventHandler SearchClick
        {
            add { AddHandler(SearchClickEvent, value); }
            remove { RemoveHandler(SearchClickEvent, value); }
        }

        public static readonly DependencyProperty SearchCommandProperty = DependencyProperty.Register("SearchCommand", typeof(ICommand), typeof(SplitViewSearchItem), new PropertyMetadata(null));
        public static readonly DependencyProperty SearchCommandParameterProperty = DependencyProperty.Register("SearchCommandParameter", typeof(object), typeof(SplitViewSearchItem), new PropertyMetadata(null));
        public static readonly DependencyProperty SearchCommandTargetProperty = DependencyProperty.Register("SearchCommandTarget", typeof(IInputElement), typeof(SplitViewSearchItem), new PropertyMetadata(null));

        public ICommand SearchCommand
        {
            get { return (ICommand)GetValue(SearchCommandProperty); }
            set { SetValue(SearchCommandProperty, value); }
        }
        public object SearchCommandParameter
        {
            get { return GetValue(SearchCommandParameterProperty); }
            set { SetValue(SearchCommandParameterProperty, value); }
        }
        public IInputElement SearchCommandTarget
        {
            get { return (IInputElement)GetValue(SearchCommandTargetProperty); }
            set { SetValue(SearchCommandTargetProperty, value); }
        }

        public SplitViewSearchItem()
        {
            Loaded += SplitViewSearchItem_Loaded;
            Unloaded += SplitViewSearchItem_Unloaded;

            // Builds the UI Automation peer through the element's OnCreateAutomationPeer.
            UIElementAutomationPeer.CreatePeerForElement(this);
        }

        /// <summary>
        /// Reuses the inner text box's event args, retagged as GotFocus and raised from this item,
        /// so focusing the inner box reads as focus on the item itself.
        /// </summary>
        private void Input_GotFocus(object sender, RoutedEventArgs e)
        {
            e.RoutedEvent = GotFocusEvent;
            RaiseEvent(e);
        }

        /// <summary>
        /// FindResource throws if tool.zoom can't be resolved from this element, so that resource
        /// must be in scope when the item loads.
        /// </summary>
        private void SplitViewSearchItem_Loaded(object sender, RoutedEventArgs e)
        {
            GroupName = "SearchItem";
            Icon = (ControlTemplate)FindResource("tool.zoom");
            // The child lookup only succeeds after the template is applied; OnApplyTemplate looks
            // it up too and binds it.
            action = this.FindChild<ActionTextBox>("ActionTextBox");

            if (action != null)
            {
                action.Click += ActioButton_Click;

                // handledEventsToo is true, so DefaultHandledAction still runs when the box or its
                // template has already marked the click or focus as handled.
                action.AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler(DefaultHandledAction), true);
                action.AddHandler(GotFocusEvent, new RoutedEventHandler(DefaultHandledAction), true);


            }
        }

        private void SplitViewSearchItem_Unloaded(object sender, RoutedEventArgs e)
        {
            if (action != null)
            {
                action.Click -= ActioButton_Click;

                // A new delegate to the same method and target compares equal to the one added on
                // load, so this removes that handler.
                action.RemoveHandler(ButtonBase.ClickEvent, new RoutedEventHandler(DefaultHandledAction));
                action.RemoveHandler(GotFocusEvent, new RoutedEventHandler(DefaultHandledAction));
            }
        }

        /// <summary>
        /// Retags the box's click args as SearchClick and raises them from this item, turning the
        /// inner click into the item's own routed event.
        /// </summary>
        private void ActioButton_Click(object sender, RoutedEventArgs e)
        {
            e.RoutedEvent = SearchClickEvent;
            RaiseEvent(e);
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The template has just been applied, so the child lookup can resolve action here.
            if (action == null)
                action = this.FindChild<ActionTextBox>("ActionTextBox");
            if (action != null)
            {
                action.Watermark = "Search...";

                // Each binding uses this item as Source, so the inner box's Command, parameter
                // and target follow the item's properties.
                Binding binding1 = new Binding("SearchCommand");
                binding1.Source = this;
                action.SetBinding(ActionTextBox.CommandProperty, binding1);

                Binding binding2 = new Binding("SearchCommandParameter");
                binding2.Source = this;
                action.SetBinding(ActionTextBox.CommandParameterProperty, binding2);

                Binding binding3 = new Binding("SearchCommandTarget");
                binding3.Source = this;
                action.SetBinding(ActionTextBox.CommandTargetProperty, binding3);
            }
        }

        /// <summary>
        /// Clears the text content of Search
        /// </summary>
        public void Clear()
        {
            // Reaches through action to the template's PART_TextBox, so it depends on action
            // having been found; if the text box itself is missing, the null-conditional call
            // skips clearing.
            var tb = this.action.FindChild<TextBox>("PART_TextBox");
            tb?.Clear();
        }

        /// <summary>
        /// Runs for clicks and focus on the inner box, whether handled or not. Both branches focus
        /// PART_TextBox and expand the panel, but only the branch where the sender is this item
        /// skips expanding when the item is already expanded.
        /// </summary>
        internal override void DefaultHandledAction(object sender, RoutedEventArgs e)
        {
            if (sender is SplitViewSearchItem search)
            {
                TextBox input = search.FindChild<TextBox>("PART_TextBox");
                // Detaches first so repeated use keeps a single Input_GotFocus handler.
                input.GotFocus -= Input_GotFocus;
                input.GotFocus += Input_GotFocus;
                input.Focus();

                // Already expanded, so focusing the input is enough.
                if (search.IsExpanded) return;

                // Expects the item's logical parent to be the SplitView; any other parent makes
                // this cast throw.
                SplitView splitView = (SplitView)search.Parent;
                splitView.ExpandPanel();
            }
            else if (sender is ActionTextBox actionTextBox)
            {
                TextBox input = actionTextBox.FindChild<TextBox>("PART_TextBox");
                input.GotFocus -= Input_GotFocus;
                input.GotFocus += Input_GotFocus;
                input.Focus();

                // Here the sender is the inner box, so the panel is reached through this item's
                // own Parent.
                SplitView splitView = (SplitView)this.Parent;
                splitView.ExpandPanel();
            }
        }
    }
}
