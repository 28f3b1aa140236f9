/*
 * Builds a notification list with a scrollable stack of items on top and a footer underneath that
 * shows a count label and a Clear button. Callers add and remove items through AddNotification and
 * RemoveNotification, and each change refreshes the footer label. Font size comes from the stored
 * fontSize field: it is pushed onto NotificationStack, inherited by the Notification items, and
 * mirrored in the footer either through a binding or through direct assignments from
 * UpdateFooterFontSize. Notification finds its panel by walking Parent from ItemsControl to
 * ScrollViewer to NotificationPanel, so the nesting built in the constructor has to stay in that
 * order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Data;

namespace UnifiedUI.Controls
{
    /// <summary>
    /// Class for the Notification Panel. Contain's multiple properties for a display based user interface.
    /// </summary>
    [DefaultProperty("NotificationStack")]
    public class NotificationPanel : StackPanel
    {
        #region private const string

        /// <summary>
        /// Font size waiting to be applied. SetFontSize only stores it, and it takes effect when
        /// Loaded or UpdateAllNotificationAutoFontSize pushes it onto NotificationStack.
        /// </summary>
        private double fontSize;

        private const double animationDuration = 0.35;
        private const double marginPopup = 5d;

        private const string notificationClearButton_Name = "NotificationPanel_ClearButton";
        private const string notificationClearButton_Content = "Clear";
        private const string notificationClearButton_ToolTip = "Clear all notifications";
        #endregion

        #region dependency property

        /// <summary>
        /// Default count text, shown in the label before Loaded runs UpdateLabel. It matches what
        /// UpdateLabel produces for an empty stack.
        /// </summary>
        internal static readonly DependencyProperty NumberNotificationMessageProperty = DependencyProperty.Register(nameof(NumberNotificationMessage), typeof(string), typeof(NotificationPanel), new PropertyMetadata("0 notification"));
        internal static readonly DependencyProperty InfoNotificationProperty = DependencyProperty.Register(nameof(InfoNotification), typeof(Label), typeof(NotificationPanel));
        internal static readonly DependencyProperty ClearButtonProperty = DependencyProperty.Register(nameof(ClearButton), typeof(Button), typeof(NotificationPanel));
        internal static readonly DependencyProperty FooterPanelProperty = DependencyProperty.Register(nameof(FooterPanel), typeof(DockPanel), typeof(NotificationPanel));
        internal static readonly DependencyProperty NotificationScrollBarProperty = DependencyProperty.Register(nameof(NotificationScrollBar), typeof(ScrollViewer), typeof(NotificationPanel));
        public static readonly DependencyProperty NotificationStackProperty = DependencyProperty.Register(nameof(NotificationStack), typeof(ItemsControl), typeof(NotificationPanel));

        #endregion

        #region private property

        internal string NumberNotificationMessage
        {
            get { return (string)GetValue(NumberNotificationMessageProperty); }
            set { SetValue(NumberNotificationMessageProperty, value); }
        }

        internal Label InfoNotification
        {
            get { return (Label)GetValue(InfoNotificationProperty); }
            set { SetValue(InfoNotificationProperty, value); }
        }

        internal Button ClearButton
        {
            get { return (Button)GetValue(ClearButtonProperty); }
            set { SetValue(ClearButtonProperty, value); }
        }

        internal DockPanel FooterPanel
        {
            get { return (DockPanel)GetValue(FooterPanelProperty); }
            set { SetValue(FooterPanelProperty, value); }
        }

        internal ScrollViewer NotificationScrollBar
        {
            get { return (ScrollViewer)GetValue(NotificationScrollBarProperty); }
            set { SetValue(NotificationScrollBarProperty, value); }
        }

        /// <summary>
        /// Contain's all the notification that the user receive or send under the form of a StackPanel.
        /// </summary>
        public ItemsControl NotificationStack
        {
            get { return (ItemsControl)GetValue(NotificationStackProperty); }
            set { SetValue(NotificationStackProperty, value); }
        }
        #endregion

        public NotificationPanel()
        {
            VerticalAlignment = VerticalAlignment.Stretch;
            // CalculNotificationHeight starts from this cap when it works out how tall the scroll
            // area may grow.
            MaxHeight = 500;
            InfoNotification = new Label();
            InfoNotification.Content = NumberNotificationMessage;
            InfoNotification.HorizontalAlignment = HorizontalAlignment.Stretch;
            InfoNotification.VerticalAlignment = VerticalAlignment.Center;
            InfoNotification.VerticalContentAlignment = VerticalAlignment.Center;

            ClearButton = new Button();
            ClearButton.Name = notificationClearButton_Name;
            ClearButton.Content = notificationClearButton_Content;
            ClearButton.Click += ClearButton_Click;
            ClearButton.ToolTip = notificationClearButton_ToolTip;
            ClearButton.HorizontalAlignment = HorizontalAlignment.Stretch;
            ClearButton.VerticalAlignment = VerticalAlignment.Stretch;

            NotificationStack = new ItemsControl();
            NotificationStack.VerticalAlignment = VerticalAlignment.Center;
            NotificationStack.HorizontalAlignment = HorizontalAlignment.Stretch;
            // At this point the label and button fonts follow NotificationStack's FontSize, and
            // they keep doing so until something assigns FontSize to them directly.
            SetFontSizeBinding();

            NotificationScrollBar = new ScrollViewer();
            NotificationScrollBar.HorizontalScrollBarVisibility = ScrollBarVisibility.Hidden;
            NotificationScrollBar.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
            // This nesting (ItemsControl inside ScrollViewer inside this panel) is the exact
            // Parent chain that Notification.GetNotificationPanel checks for.
            NotificationScrollBar.Content = NotificationStack;

            FooterPanel = new DockPanel();
            FooterPanel.LastChildFill = false;
            FooterPanel.VerticalAlignment = VerticalAlignment.Stretch;
            FooterPanel.Margin = new Thickness(0, 5, 0, 0);

            DockPanel.SetDock(InfoNotification, Dock.Left);
            FooterPanel.Children.Add(InfoNotification);
            DockPanel.SetDock(ClearButton, Dock.Right);
            FooterPanel.Children.Add(ClearButton);

            // Children are stacked in insertion order, so the scroll area sits above the footer.
            Children.Add(NotificationScrollBar);
            
            Children.Add(FooterPanel);

            // Resource lookup runs here, before the panel is in the visual tree, so only resources
            // reachable at construction time are found.
            fontSize = (double)TryFindResource("BaseFontSize");
            Loaded += NotificationPannel_Loaded;
            System.Windows.Automation.Peers.UIElementAutomationPeer.CreatePeerForElement(this);
        }

        /// <summary>
        /// Event when the user wants to delete all the notification in the NotificationPanel.
        /// </summary>
        /// <param name="sender">The object the event came from.</param>
        /// <param name="e">Base class for the routed events argument.</param>
        private void ClearButton_Click(object sender, RoutedEventArgs e)
        {
            // Removes every item at once, with no close animation, unlike a single Notification
            // closing itself.
            NotificationStack.Items.Clear();
            // Puts the footer back on the stack-font binding, because earlier direct FontSize
            // assignments in Loaded or UpdateFooterFontSize replaced it. Notification.RemoveItem
            // does the same thing when the count reaches zero.
            SetFontSizeBinding();
            UpdateLabel();
        }

        /// <summary>
        /// Update the notification counter i.e some number notification(s) or an empty message if there is no notification on the counter.
        /// </summary>
        void UpdateLabel()
        {
            // Only counts of 2 or more take the plural, so 0 gives "0 notification", 1 gives "1
            // notification" and 3 gives "3 notifications".
            NumberNotificationMessage = NotificationStack.Items.Count.ToString() + " notification" + (NotificationStack.Items.Count < 2 ? "" : "s");
            InfoNotification.Content = NumberNotificationMessage;
            // The label is reset to transparent so the animation below fades the new count in
            // every time it changes.
            InfoNotification.Opacity = 0;
            // Hidden keeps the button's layout space, so the footer height stays the same when the
            // list becomes empty.
            ClearButton.Visibility = NotificationStack.Items.Count == 0 ? Visibility.Hidden : Visibility.Visible;

            CubicEase easing = new CubicEase() { EasingMode = EasingMode.EaseOut };
            DoubleAnimation opacity = new DoubleAnimation(1, TimeSpan.FromSeconds(animationDuration));
            opacity.EasingFunction = easing;
            InfoNotification.BeginAnimation(OpacityProperty, opacity);
        }

        /// <summary>
        /// Event used to change the label with the right number of notification on start
        /// </summary>
        /// <param name="sender">The object the event came from.</param>
        /// <param name="e">Base class for the routed events argument.</param>
        private void NotificationPannel_Loaded(object sender, RoutedEventArgs e)
        {
            // Assigning these directly replaces the binding set in the constructor. From here on
            // the footer follows UpdateFooterFontSize until SetFontSizeBinding is called again.
            InfoNotification.FontSize = fontSize;
            ClearButton.FontSize = fontSize;
            UpdateAllNotificationAutoFontSize();
            CalculNotificationHeight();
            UpdateLabel();
        }

        private void CalculNotificationHeight()
        {
            // An explicit button Height is used when one is set; otherwise the rendered
            // ActualHeight is used. For example, with ActualHeight 30 the scroll area is capped at
            // 500 - 30 - 15 = 455.
            NotificationScrollBar.MaxHeight = MaxHeight - (double.IsNaN(ClearButton.Height) ? ClearButton.ActualHeight : ClearButton.Height) - 15;
        }

        /// <summary>
        /// Function called to add a new notification to the NotificationStack
        /// </summary>
        /// <param name="newItem">A item to add to the NotificationStack.</param>
        public void AddNotification(object newItem)
        {
            // Puts the new item at the top and keeps the existing order. For a stack [A, B], the
            // list becomes [B, A], then [B, A, N], and re-adding it backwards gives [N, A, B].
            var items = new List<object>();
            for (int i = NotificationStack.Items.Count - 1; i >= 0; i--)
            {
                items.Add(NotificationStack.Items.GetItemAt(i));
            }

            items.Add(newItem);

            NotificationStack.Items.Clear();

            for (int i = items.Count - 1; i >= 0; i--)
            {
                NotificationStack.Items.Add(items[i]);
            }
            UpdateLabel();
        }

        /// <summary>
        /// Function called to delete a new notification to the NotificationStack
        /// </summary>
        /// <param name="itemToDelete">A item to delete to the NotificationStack</param>
        public void RemoveNotification(object itemToDelete)
        {
            NotificationStack.Items.Remove(itemToDelete);
            UpdateLabel();
        }

        /// <summary>
        /// Function used to get the number of notifications in the NotificationStack.
        /// </summary>
        /// <returns>The number of notifications.</returns>
        public double GetNotificationCounter()
        {
            // The int count is returned as a double. Notification.RemoveItem compares it with 0 to
            // decide when to restore the footer binding.
            return NotificationStack.Items.Count;
        }

        public void SetFontSize(double newFontSize)
        {
            // Small is raised to Base, so the panel never stores the small size. Through
            // Notification's Auto sizing, Small and Base both lead to the Base layout.
            if (newFontSize == (double)TryFindResource("SmallFontSize"))
                newFontSize = (double)TryFindResource("BaseFontSize");
            fontSize = newFontSize;
        }

        public void UpdateFooterFontSize(double NewFontSize)
        {
            InfoNotification.FontSize = NewFontSize;
            ClearButton.FontSize = NewFontSize;
            CalculNotificationHeight();
        }

        public void UpdateAllNotificationAutoFontSize()
        {
            // FontSize is inherited, so the Notification items pick this value up. Their FontSize
            // callback then reapplies their template and Auto size. Notification's Auto case calls
            // this method before reading its own FontSize.
            NotificationStack.FontSize = fontSize;
        }

        public void SetFontSizeBinding()
        {
            // Binds FontSize on the label and the Clear button to NotificationStack's FontSize.
            // The binding reacts to changes on the stack, so the footer tracks it without being
            // set by hand.
            Binding binding = new Binding("FontSize");
            binding.Source = NotificationStack;
            binding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            InfoNotification.SetBinding(Control.FontSizeProperty, binding);
            ClearButton.SetBinding(Control.FontSizeProperty, binding);
        }
    }
}
