/*
 * A RadioButton used as an entry in SplitView, carrying an icon template, an expanded flag that
 * SplitView writes, an internal item type and the first character of its content. When loaded it
 * takes its minimum size from the parent SplitView's Size resource, and only Default items join
 * the "SplitView" radio group. Clicks and mouse presses, including ones already handled, reach
 * DefaultHandledAction, which checks a Default item and collapses the parent unless StaysOpen is
 * set.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using UnifiedUI.Utils;

namespace UnifiedUI.Controls
{
    public class SplitViewItem : RadioButton
    {
        #region Dependency property
        public static readonly DependencyProperty IconProperty =
            DependencyProperty.Register("Icon", typeof(ControlTemplate), typeof(SplitViewItem), new PropertyMetadata(null));

        public static readonly DependencyProperty IsExpandedProperty =
            DependencyProperty.Register("IsExpanded", typeof(bool), typeof(SplitViewItem), new PropertyMetadata(false));

        internal static readonly DependencyProperty ItemTypeProperty =
            DependencyProperty.Register("ItemType", typeof(ItemTypeEnum), typeof(SplitViewItem), new PropertyMetadata(ItemTypeEnum.Default));

        internal static readonly DependencyProperty InitialLetterProperty =
            DependencyProperty.Register("InitialLetter", typeof(string), typeof(SplitViewItem), new PropertyMetadata(null));

        public ControlTemplate Icon
        {
            get => (ControlTemplate)GetValue(IconProperty);
            set => SetValue(IconProperty, value);
        }
        public bool IsExpanded
        {
            get => (bool)GetValue(IsExpandedProperty);
            set => SetValue(IsExpandedProperty, value);
        }
        #endregion

        internal ItemTypeEnum ItemType
        {
            get => (ItemTypeEnum)GetValue(ItemTypeProperty);
            set => SetValue(ItemTypeProperty, value);
        }
        internal string InitialLetter
        {
            get => (string)GetValue(InitialLetterProperty);
            set => SetValue(InitialLetterProperty, value);
        }

        public SplitViewItem()
        {
            Loaded += SplitViewItem_Loaded;
            System.Windows.Automation.Peers.UIElementAutomationPeer.CreatePeerForElement(this);
        }

        private void SplitViewItem_Loaded(object sender, RoutedEventArgs e)
        {
            // Sizing applies only when the logical parent is a SplitView; the resource must be a
            // double.
            if (Parent is SplitView splitView)
                MinHeight = MinWidth = (double)FindResource(splitView.Size.GetDescription());

            // Handle clicks and mouse presses, including already handled ones
            AddHandler(Button.ClickEvent, new RoutedEventHandler(DefaultHandledAction), true);
            // Passing true also receives events that other handlers already marked handled.
            AddHandler(PreviewMouseDownEvent, new RoutedEventHandler(DefaultHandledAction), true);

            // Example: Content "Settings" gives an InitialLetter of "S". Null or empty content
            // leaves it null.
            if (Content is not null && !string.IsNullOrEmpty(Content.ToString()))
                InitialLetter = Content.ToString().Substring(0, 1);

            // Only Default items get the shared group name; Menu and Back items keep none.
            if (ItemType == ItemTypeEnum.Default) this.GroupName = "SplitView";
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            var cmdBinding = new Binding("Command");
            cmdBinding.Source = this;
            // Each command property is bound to itself only while it has no value from any source,
            // so values set in markup or styles are kept.
            if (DependencyPropertyHelper.GetValueSource(this, ButtonBase.CommandProperty).BaseValueSource == BaseValueSource.Default)
                SetBinding(ButtonBase.CommandProperty, cmdBinding);

            var cmdParamBinding = new Binding("CommandParameter");
            cmdParamBinding.Source = this;
            if (DependencyPropertyHelper.GetValueSource(this, ButtonBase.CommandParameterProperty).BaseValueSource == BaseValueSource.Default)
                SetBinding(ButtonBase.CommandParameterProperty, cmdParamBinding);

            var cmdTargetBinding = new Binding("CommandTarget");
            cmdTargetBinding.Source = this;
            if (DependencyPropertyHelper.GetValueSource(this, ButtonBase.CommandTargetProperty).BaseValueSource == BaseValueSource.Default)
                SetBinding(ButtonBase.CommandTargetProperty, cmdTargetBinding);
        }

        internal virtual void DefaultHandledAction(object sender, RoutedEventArgs e)
        {
            // For Default items, the item's logical parent must be a SplitView. A mouse click
            // arrives here both as PreviewMouseDown and as Click, and repeating the check and
            // collapse changes nothing further.
            var spItem = (SplitViewItem)sender;
            if (ItemType == ItemTypeEnum.Default)
            {
                spItem.IsChecked = true;
                var sp = (SplitView)spItem.Parent;
                if (!sp.StaysOpen)
                    sp.CollapsePanel();
            }
        }
    }
}
