/*
 * Extends NavigationWindow with themed chrome. The template's minimize, maximize and close parts
 * are wired on Loaded according to ResizeMode, and the window centres itself over its owner when
 * its template is applied. It carries its own copies of the resize and centring logic.
 * OnApplyTemplate first switches SizeToContent to Manual and queues its restore, then CenterWindow
 * captures the display scale and queues the positioning. Both callbacks share Send priority, so
 * they run in that order after the template call returns.
 */
using System;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Threading;
using Forms = System.Windows.Forms;

namespace UnifiedUI.Controls
{
    public class UUINavigationWindow : System.Windows.Navigation.NavigationWindow
    {
        #region Fields

        private Button windowMinimizeButton;
        private Button windowMaximizeButton;
        private Button windowCloseButton;

        #endregion Fields

        #region Public Properties

        /// <summary>
        /// Show logo in header or not.
        /// </summary>
        public static readonly DependencyProperty HasHeaderLogoProperty = DependencyProperty.Register(
            "HasHeaderLogo",
            typeof(bool),
            typeof(UUINavigationWindow),
            new PropertyMetadata(false));

        public bool HasHeaderLogo
        {
            get => (bool)GetValue(HasHeaderLogoProperty);
            set => SetValue(HasHeaderLogoProperty, value);
        }

        #endregion Public Properties

        #region Constructors

        public UUINavigationWindow()
        {
            // Binding the window to itself lets the template bind to HasHeaderLogo and the
            // window's other properties.
            DataContext = this;
            Loaded += Window_Loaded;
            UIElementAutomationPeer.CreatePeerForElement(this);
        }

        #endregion Constructors

        #region Nonpublic Methods

        private void ResizeWindow()
        {
            SizeToContent = SizeToContent.Manual;

            // Same toggle as the modal window: manual sizing first, then maximize or restore only
            // in the resizable modes, with a minimized window going to maximized.
            if (ResizeMode == ResizeMode.CanResize || ResizeMode == ResizeMode.CanResizeWithGrip)
            {
                switch (WindowState)
                {
                    case WindowState.Maximized:
                        WindowState = WindowState.Normal;
                        break;

                    case WindowState.Normal:
                        WindowState = WindowState.Maximized;
                        break;

                    case WindowState.Minimized:
                        WindowState = WindowState.Maximized;
                        break;
                }
            }
        }

        /// <summary>
        /// Switches to manual sizing for the rest of the current dispatcher work and restores the
        /// previous mode in a Send-priority callback. For example, WidthAndHeight becomes Manual
        /// while the template is applied and is WidthAndHeight again afterwards.
        /// </summary>
        private void HandleSizeToContent()
        {
            var previousSizeToContent = SizeToContent;

            SizeToContent = SizeToContent.Manual;

            _ = Dispatcher.BeginInvoke(DispatcherPriority.Send,
                (Action)(() => { SizeToContent = previousSizeToContent; }));
        }

        /// <summary>
        /// Returns the window's outer rectangle from the native GetWindowRect, in physical screen
        /// pixels, together with the Forms Screen the window is on. The native call's return value
        /// is discarded.
        /// </summary>
        protected static UnifiedRect GetWindowRectangle(Window window, out System.Windows.Forms.Screen screenHandle)
        {
            var handle = new WindowInteropHelper(window).Handle;
            screenHandle = System.Windows.Forms.Screen.FromHandle(handle);

            UnifiedRect rect;

            _ = SafeNativeMethods.GetWindowRect(handle, out rect);

            return rect;
        }

        /// <summary>
        /// Device scale factors from the last CenterWindow call. They are static, so every instance
        /// shares them and keeps the last value seen; both start at 1, the 96 DPI scale.
        /// </summary>
        private static double dpiX = 1;

        private static double dpiY = 1;

        /// <summary>
        /// Places the window at its owner's centre. For a maximized owner, it centres the window in
        /// the owner's rectangle in physical pixels and converts the result back to WPF units. The
        /// position is computed in a queued callback, so ActualWidth and ActualHeight are read at
        /// that later point rather than during the template call.
        /// </summary>
        protected void CenterWindow()
        {
            // fix wpf size to non dpi dependent to with/height.
            PresentationSource source = PresentationSource.FromVisual(this);
            if (source != null)
            {
                // M11 and M22 are the horizontal and vertical device-pixel factors, for example
                // 1.5 at 144 DPI. If the window has no presentation source yet, the previous
                // static values stay in use.
                dpiX = source.CompositionTarget.TransformToDevice.M11;
                dpiY = source.CompositionTarget.TransformToDevice.M22;
            }

            _ = Dispatcher.BeginInvoke(DispatcherPriority.Send,
                (Action)(() =>
                {
                    // With no owner, the window centres on itself, which leaves Top and Left as
                    // they were: Top 100 and ActualHeight 200 give a centre of 200 and a new Top
                    // of 200 - 100 = 100.
                    Window owner = Owner ?? this;
                    var center = new Point(owner.Left + (owner.ActualWidth / 2),
                        owner.Top + (owner.ActualHeight / 2));

                    if (Owner != null && Owner.WindowState == WindowState.Maximized)
                    {
                        var rect = GetWindowRectangle(Owner, out Forms.Screen screenHandle);

                        // Worked example with a scale of 1.5 on both axes and a screen origin of
                        // 0: an owner rectangle 1080 pixels high and an ActualHeight of 400 give a
                        // height of 600 pixels, (1080 - 600) / 2 = 240 pixels, and Top = 240 / 1.5
                        // = 160 WPF units.
                        double screenHeight = Math.Abs(rect.Top - rect.Bottom);
                        double screenWidth = Math.Abs(rect.Right - rect.Left);
                        double screenStartingPointY = screenHandle.Bounds.Location.Y;
                        double screenStartingPointX = screenHandle.Bounds.Location.X;
                        double height = ActualHeight * dpiY;
                        double width = ActualWidth * dpiX;

                        Top = (screenStartingPointY + ((screenHeight - height) / 2)) / dpiX;
                        Left = (screenStartingPointX + ((screenWidth - width) / 2)) / dpiX;
                    }
                    else
                    {
                        // Here the centre comes from WPF units, so the result is used without
                        // scaling.
                        Top = center.Y - (ActualHeight / 2);
                        Left = center.X - (ActualWidth / 2);
                    }
                }));
        }

        #endregion Nonpublic Methods

        #region Event Handling

        public virtual void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Takes the owner's icon only when none was set.
            if (Icon == null && Owner != null)
            {
                Icon = Owner.Icon;
            }

            windowCloseButton = (Button)Template.FindName("PART_WindowClose", this);
            if (windowCloseButton != null)
            {
                windowCloseButton.Click += UUINavigationWindowClose;
            }

            windowMinimizeButton = (Button)Template.FindName("PART_WindowMinimize", this);
            if (windowMinimizeButton != null)
            {
                // Same rule as the modal window: NoResize hides minimize and maximize, CanMinimize
                // disables maximize, and only the resizable modes wire Maximize.
                if (ResizeMode == ResizeMode.NoResize)
                {
                    windowMinimizeButton.Visibility = Visibility.Collapsed;
                }
                else
                {
                    windowMinimizeButton.Click += Minimize;
                }
            }

            windowMaximizeButton = (Button)Template.FindName("PART_WindowMaximize", this);
            if (windowMaximizeButton != null)
            {
                if (ResizeMode == ResizeMode.NoResize)
                {
                    windowMaximizeButton.Visibility = Visibility.Collapsed;
                }
                else if (ResizeMode == ResizeMode.CanMinimize)
                {
                    windowMaximizeButton.IsEnabled = false;
                }
                else
                {
                    windowMaximizeButton.Click += Maximize;
                }
            }
        }

        public virtual void UUINavigationWindowClose(object sender, RoutedEventArgs e)
        {
            Close();
        }

        public virtual void Maximize(object sender, RoutedEventArgs e)
        {
            ResizeWindow();
        }

        public virtual void Minimize(object sender, RoutedEventArgs e)
        {
            // The NoResize guard is repeated because this public virtual handler can be called
            // without the button.
            if (ResizeMode != ResizeMode.NoResize)
            {
                WindowState = WindowState.Minimized;
            }
        }

        #endregion Event Handling

        #region Public Methods

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            HandleSizeToContent();
            CenterWindow();
        }

        #endregion Public Methods
    }
}
