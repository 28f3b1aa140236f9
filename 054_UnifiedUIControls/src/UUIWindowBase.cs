/*
 * An abstract window base that copies the owner's icon when it has none and temporarily fixes
 * SizeToContent while its template is applied. It offers CenterWindow to subclasses, which records
 * the display scale factor and then, on the dispatcher, places the window over the centre of its
 * owner. For a maximized owner it uses the owner's monitor, and for a minimized owner it uses the
 * restore bounds. GetWindowRectangle supplies the native window rectangle and its Screen for the
 * maximized case.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Threading;
using System.Windows.Media.Animation;
using System.Windows.Forms;

namespace UnifiedUI.Controls

{
    public abstract class UUIWindowBase : Window
    {
        #region Constructor

        public UUIWindowBase()
        {
            Loaded += UUIWindowBase_Loaded;
            UIElementAutomationPeer.CreatePeerForElement(this);
        }

        private void UUIWindowBase_Loaded(object sender, RoutedEventArgs e)
        {
            if (this.Icon == null && this.Owner != null)
            {
                this.Icon = this.Owner.Icon;
            }
        }

        #endregion Constructor

        #region Methods

        /// <summary>
        /// Device-pixel scale factors from the last CenterWindow call that found a presentation
        /// source; they are static, so every window shares them, and they stay 1 until then.
        /// </summary>
        private static double dpiX = 1;
        private static double dpiY = 1;

        private void HandleSizeToContent()
        {
            // Specify SizeToContent value to use.
            var userSizeToSet = SizeToContent;

            // Set SizeToContent to Manual since we know size.
            SizeToContent = SizeToContent.Manual;

            // Restores the requested mode at Send priority once the current dispatcher work ends;
            // until then the window keeps its present size.
            this.Dispatcher.BeginInvoke(DispatcherPriority.Send, new Action(() =>
            {
                // Reset SizeToContent to what user requested.
                SizeToContent = userSizeToSet;
            }));
        }

        /// <summary>
        /// Returns the window's native rectangle in device pixels and reports the Screen that
        /// contains the window.
        /// </summary>
        protected static UnifiedRect GetWindowRectangle(Window window, out Screen screenHandle)
        {
            IntPtr hwnd = new WindowInteropHelper(window).Handle;
            screenHandle = Screen.FromHandle(hwnd);

            UnifiedRect rect;
            SafeNativeMethods.GetWindowRect(hwnd, out rect);
            return rect;
        }

        protected void CenterWindow()
        {
            var target = PresentationSource.FromVisual(this);
            if (target != null)
            {
                dpiX = target.CompositionTarget.TransformToDevice.M11;
                dpiY = target.CompositionTarget.TransformToDevice.M22;
            }

            this.Dispatcher.BeginInvoke(DispatcherPriority.Send, new Action(() =>
            {
                // With no owner the window centres on itself, which leaves its position unchanged:
                // Left + W/2 - W/2 = Left.
                var parent = this.Owner ?? this;

                var parentCenterPoint = new Point(parent.Left + parent.ActualWidth / 2, parent.Top + parent.ActualHeight / 2);

                if (this.Owner != null && this.Owner.WindowState == WindowState.Maximized)
                {
                    // Get the Maximized Monitor
                    UnifiedRect rct = GetWindowRectangle(this.Owner, out Screen monitor);
                    double wHeight = Math.Abs(rct.Top - rct.Bottom);
                    double wWidth = Math.Abs(rct.Right - rct.Left);

                    double vTop = monitor.Bounds.Location.Y;
                    double vLeft = monitor.Bounds.Location.X;
                    // Example with scale 1.5 on both axes, monitor origin (0,0), an owner
                    // rectangle of 2880 x 1620 device pixels and a 400 x 300 window: vWidth 600,
                    // vHeight 450, Top = (1620 - 450) / 2 / 1.5 = 390, Left = (2880 - 600) / 2 /
                    // 1.5 = 760.
                    double vHeight = this.ActualHeight * dpiY;
                    double vWidth = this.ActualWidth * dpiX;

                    Top = (vTop + (wHeight - vHeight) / 2) / dpiX;
                    Left = (vLeft + (wWidth - vWidth) / 2) /                      dpiX;
                }
                else if (this.Owner != null && this.Owner.WindowState == WindowState.Minimized)
                {
                    // For a minimized owner, the centre of its RestoreBounds is used instead of
                    // its current position.
                    Top = this.Owner.RestoreBounds.Top + (this.Owner.RestoreBounds.Height / 2) - this.ActualHeight / 2;
                    Left = this.Owner.RestoreBounds.Left + (this.Owner.RestoreBounds.Width / 2) - this.ActualWidth / 2;
                }
                else
                {
                    this.Top = parentCenterPoint.Y - this.ActualHeight / 2;
                    this.Left = parentCenterPoint.X - this.ActualWidth / 2;
                }

            }));
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            HandleSizeToContent();
        }
        #endregion Methods
    }
  
}
