/*
 * Provides a themed window whose template supplies its own minimize, maximize and close buttons,
 * which are wired to window actions according to ResizeMode once the window has loaded. The style
 * is attached as a resource reference in the constructor. The buttons are looked up by template
 * part name in Window_Loaded, after the template exists. OnApplyTemplate calls the inherited
 * CenterWindow.
 */
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;

namespace UnifiedUI.Controls
{
    public class UUIModal : UUIWindowBase
    {
        #region Fields

        private Button windowMinimizeButton;
        private Button windowMaximizeButton;
        private Button windowCloseButton;

        private const string _modalStyle = "ModalStyle";

        #endregion

        #region Constructors
        public UUIModal()
        {
            // A resource reference, unlike a one-time lookup, picks up the style whenever the
            // resource becomes available or is replaced.
            this.SetResourceReference(StyleProperty, _modalStyle);
            Loaded += Window_Loaded;
            UIElementAutomationPeer.CreatePeerForElement(this);
        }

        #endregion

        #region Nonpublic Methods

        private void ResizeWindow()
        {
            // Manual sizing stops the window from sizing itself to its content, so the maximize
            // and restore toggle decides its size. The toggle runs only for CanResize and
            // CanResizeWithGrip, and a minimized window goes straight to maximized.
            SizeToContent = SizeToContent.Manual;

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
        #endregion

        #region Event Handling
        public virtual void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Fallback for when the resource reference did not resolve; FindResource throws if
            // ModalStyle still cannot be found.
            if (Style == null)
            {
                Style = (Style)FindResource(_modalStyle);
            }

            windowCloseButton = (System.Windows.Controls.Button)Template.FindName("PART_WindowClose", this);
            if (windowCloseButton != null)
            {
                windowCloseButton.Click += UUIModalClose;
            }

            windowMinimizeButton = (Button)Template.FindName("PART_WindowMinimize", this);
            if (windowMinimizeButton != null)
            {
                // NoResize hides both minimize and maximize. CanMinimize keeps minimize but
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

        public virtual void UUIModalClose(object sender, RoutedEventArgs e)
        {
            Close();
        }

        public virtual void Maximize(object sender, RoutedEventArgs e)
        {
            ResizeWindow();
        }

        public virtual void Minimize(object sender, RoutedEventArgs e)
        {
            // The NoResize guard is repeated because this handler is public and virtual and can be
            // called without the button.
            if (ResizeMode != ResizeMode.NoResize)
            {
                WindowState = WindowState.Minimized;
            }
        }
        #endregion

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            CenterWindow();
        }
    }
}
