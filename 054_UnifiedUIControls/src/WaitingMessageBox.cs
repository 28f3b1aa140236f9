/*
 * A modal progress window showing a caption, details and a progress range, with an optional cancel
 * button. It is its own DataContext, so its template binds straight to these properties. When
 * CanCancel is true, the template's CancelButton re-raises its click as the bubbling CancelClick
 * event, Escape, Space or Enter trigger that click, and the window gets a standard border. It
 * re-centres itself after every layout pass and scrolls the details to the bottom whenever Details
 * changes.
 */
using System;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using UnifiedUI.Utils.Helpers;
using System.Windows.Input;

namespace UnifiedUI.Controls
{
    public class WaitingMessageBox : UUIModal
    {
        /// <summary>
        /// Raised by CancellationButton_Click in place of the button's Click; listeners attach
        /// through the CancelClick event below.
        /// </summary>
        public static RoutedEvent CancelClickEvent = EventManager.RegisterRoutedEvent(
            "CancelClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(WaitingMessageBox));

        public event RoutedEventHandler CancelClick
        {
            add { AddHandler(CancelClickEvent, value); }
            remove { RemoveHandler(CancelClickEvent, value); }
        }

        public string Caption
        {
            get { return (string)this.GetValue(CaptionProperty); }
            set { this.SetValue(CaptionProperty, value); }
        }

        public static readonly DependencyProperty CaptionProperty = DependencyProperty.Register("Caption",
            typeof(string), typeof(WaitingMessageBox), new PropertyMetadata(string.Empty));

        public string Details
        {
            get { return (string)this.GetValue(DetailsProperty); }
            set { this.SetValue(DetailsProperty, value); }
        }

        public static readonly DependencyProperty DetailsProperty = DependencyProperty.Register("Details",
            typeof(string), typeof(WaitingMessageBox), new PropertyMetadata(string.Empty, DetailsPropertyChangedCallback));

        public bool CanCancel
        {
            get { return (bool)this.GetValue(CanCancelProperty); }
            set { this.SetValue(CanCancelProperty, value); }
        }

        public static readonly DependencyProperty CanCancelProperty = DependencyProperty.Register("CanCancel",
            typeof(bool), typeof(WaitingMessageBox), new PropertyMetadata(false));

        public System.Windows.Input.ICommand Cancel
        {
            get { return (System.Windows.Input.ICommand)this.GetValue(CancelProperty); }
            set { this.SetValue(CancelProperty, value); }
        }

        public static readonly DependencyProperty CancelProperty = DependencyProperty.Register("Cancel",
            typeof(System.Windows.Input.ICommand), typeof(WaitingMessageBox), new PropertyMetadata(null));

        public bool IsIndeterminate
        {
            get { return (bool)this.GetValue(IsIndeterminateProperty); }
            set { this.SetValue(IsIndeterminateProperty, value); }
        }

        public static readonly DependencyProperty IsIndeterminateProperty = DependencyProperty.Register("IsIndeterminate",
            typeof(bool), typeof(WaitingMessageBox), new PropertyMetadata(false));

        /// <summary>
        /// Minimum, Maximum and Value all default to 0, and no range checks are made here.
        /// </summary>
        public double Minimum
        {
            get { return (double)this.GetValue(MinimumProperty); }
            set { this.SetValue(MinimumProperty, value); }
        }

        public static readonly DependencyProperty MinimumProperty = DependencyProperty.Register("Minimum",
            typeof(double), typeof(WaitingMessageBox), new PropertyMetadata(default(double)));

        public double Maximum
        {
            get { return (double)this.GetValue(MaximumProperty); }
            set { this.SetValue(MaximumProperty, value); }
        }

        public static readonly DependencyProperty MaximumProperty = DependencyProperty.Register("Maximum",
            typeof(double), typeof(WaitingMessageBox), new PropertyMetadata(default(double)));

        public double Value
        {
            get { return (double)this.GetValue(ValueProperty); }
            set { this.SetValue(ValueProperty, value); }
        }

        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value",
            typeof(double), typeof(WaitingMessageBox), new PropertyMetadata(default(double)));

        public WaitingMessageBox()
        {
            // Binding to itself lets the template read Caption, Details and the progress values
            // without a separate model.
            this.DataContext = this;
            this.Loaded += new RoutedEventHandler(WaitingMessageBox_Loaded);
            this.KeyUp += new KeyEventHandler(WaitingMessageBox_KeyUp);
            this.KeyDown += new KeyEventHandler(WaitingMessageBox_KeyDown);
            this.LayoutUpdated += new EventHandler(WaitingMessageBox_LayoutUpdated);
            UIElementAutomationPeer.CreatePeerForElement(this);
        }

        /// <summary>
        /// Keys act only when CanCancel is true; raising ClickEvent on the button runs its Click
        /// handlers, including CancellationButton_Click if it was attached.
        /// </summary>
        private void WaitingMessageBox_KeyUp(object sender, KeyEventArgs e)
        {
            var waitingMessageBox = sender as WaitingMessageBox;
            if (waitingMessageBox == null || this.CanCancel == false)
                return;

            if (Key.Escape.Equals(e.Key) ||
                Key.Space.Equals(e.Key) ||
                Key.Return.Equals(e.Key))
            { 
                CancelButton?.RaiseEvent(new RoutedEventArgs(ButtonBase.ClickEvent));
            }

        }

        /// <summary>
        /// Tab moves focus away from the initially highlighted cancel button, so its border goes
        /// back to the normal brush.
        /// </summary>
        private void WaitingMessageBox_KeyDown(object sender, KeyEventArgs e)
        {
            var waitingMessageBox = sender as WaitingMessageBox;
            if (waitingMessageBox == null || waitingMessageBox.CancelButton == null || this.CanCancel == false)
                return;
      
            if (Key.Tab.Equals(e.Key))
                ChangeButtonBorderBrush(waitingMessageBox.CancelButton, false);      
        }

        private void WaitingMessageBox_Loaded(object sender, RoutedEventArgs e)
        {
            this.Style = this.FindResource("WaitingMessageBoxStyle") as Style;
            this.SizeToContent = SizeToContent.Height;
            // Unsubscribes so the style and size setup run only on the first Loaded.
            this.Loaded -= WaitingMessageBox_Loaded;

            //first button focus border brush  
            if (CancelButton != null && this.CanCancel)
            {
                ChangeButtonBorderBrush(((WaitingMessageBox)sender).CancelButton, true);
            }
        }

        private const string normalButtonBorderResourceKey = "ButtonUncheckedBorderBrush";
        /// <summary>
        /// Restyles the first Border found in the button's visual tree: true uses the
        /// ForegroundSubLevel2Brush resource, false uses ButtonUncheckedBorderBrush. A missing
        /// resource yields a null brush, and a button without a Border is left alone.
        /// </summary>
        private static void ChangeButtonBorderBrush(Button button, bool firstfocus)
        {      
            var border = TreeHelper.FindVisualChild<Border>(button);
            if (border != null)
            {
                if (firstfocus)
                    border.BorderBrush = Application.Current.TryFindResource(Theme.Palettes.UnifiedUIBrushes.ForegroundSubLevel2Brush) as Brush;
                else
                    border.BorderBrush = Application.Current.TryFindResource(normalButtonBorderResourceKey) as Brush;
            }
        }

        /// <summary>
        /// Runs CenterWindow after every layout pass, so the box stays centred as its height
        /// follows its content.
        /// </summary>
        private void WaitingMessageBox_LayoutUpdated(object sender, EventArgs e)
        {
            this.CenterWindow();
        }

        /// <summary>
        /// Reuses the click's event arguments with RoutedEvent switched to CancelClickEvent and
        /// raises them from the window.
        /// </summary>
        private void CancellationButton_Click(object sender, RoutedEventArgs e)
        {
            e.RoutedEvent = CancelClickEvent;
            this.RaiseEvent(e);
        }

        #region DP Handlers

        private const string DetailScrollViewerName = "DetailsScrollViewer";
        private const string CancelButtonName = "CancelButton";

        /// <summary>
        /// Template parts, null until OnApplyTemplate finds them.
        /// </summary>
        private Button CancelButton;
        private ScrollViewer DetailScrollViewer;

        /// <summary>
        /// Scrolls the details to the bottom on every change so the latest text is visible; nothing
        /// happens before the template supplies the scroll viewer.
        /// </summary>
        private static void DetailsPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var waitingMessageBox = d as WaitingMessageBox;
            if (waitingMessageBox == null)
                return;

            waitingMessageBox.DetailScrollViewer?.ScrollToBottom();
        }
        #endregion

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            this.CancelButton = this.GetTemplateChild(CancelButtonName) as Button;
            this.DetailScrollViewer = this.GetTemplateChild(DetailScrollViewerName) as ScrollViewer;
            // Without cancelling, the window has no standard border or title bar.
            this.WindowStyle = this.CanCancel ? WindowStyle.SingleBorderWindow : WindowStyle.None;

            // CanCancel is read only here, so turning it on after the template is applied does not
            // wire the button.
            if (CanCancel && CancelButton != null)
            {
                CancelButton.Click += new RoutedEventHandler(CancellationButton_Click);
            }
        }
    }
}
