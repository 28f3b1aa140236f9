/*
 * A window with its own title-bar buttons. The constructor applies the WindowStyle resource. On
 * Loaded, the close, minimize and maximize buttons are taken from the template by their PART_
 * names and wired to Close, minimize and the maximize/restore toggle, or hidden or disabled
 * according to ResizeMode.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;

namespace UnifiedUI.Controls
{
    /// <summary>
    /// The Window that ViewModel's use to display their data.
    /// </summary>
    public class UUIWindow : UUIWindowBase
    {
        #region Fields

        private Button windowMinimizeButton;
        private Button windowMaximizeButton;
        private Button windowCloseButton;

        #endregion Fields

        #region Constructor

        public UUIWindow()
        {
            // FindResource throws if the WindowStyle key cannot be resolved.
            this.Style = (Style)this.FindResource("WindowStyle");
            this.Loaded += Window_Loaded;
            UIElementAutomationPeer.CreatePeerForElement(this);
        }

        #endregion Constructor
  
        /// <summary>

        /// Toggle WindowState Mode Between Normal - Maximized - Minimized based on current state
        /// </summary>
        private void ResizeWindow()
        {

            // SizeToContent is switched to Manual even when ResizeMode blocks the state change
            // below.
            this.SizeToContent = SizeToContent.Manual;
            if (this.ResizeMode == ResizeMode.CanResize || this.ResizeMode == ResizeMode.CanResizeWithGrip)
            {
                // Maximized goes to Normal; Normal and Minimized both go to Maximized.
                switch (this.WindowState)
                {
                    case WindowState.Maximized:
                        this.WindowState = WindowState.Normal;
                        break;
                    case WindowState.Minimized:
                        this.WindowState = WindowState.Maximized;
                        break;
                    default:
                        this.WindowState = WindowState.Maximized;
                        break;
                }
            }
        }

        /// <summary>
        /// Each part is optional and a missing one is skipped. NoResize hides minimize and
        /// maximize, CanMinimize keeps minimize but disables maximize, and other modes wire both.
        /// </summary>
        public virtual void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this.windowCloseButton = (Button)Template.FindName("PART_WindowClose", this);
            if (this.windowCloseButton != null)
                this.windowCloseButton.Click += this.UUIWindowClose;

            this.windowMinimizeButton = (Button)this.Template.FindName("PART_WindowMinimize", this);
            if (this.windowMinimizeButton != null)
            {
                if (this.ResizeMode == ResizeMode.NoResize)
                    this.windowMinimizeButton.Visibility = Visibility.Collapsed;
                else
                    this.windowMinimizeButton.Click += this.Minimize;
            }

            this.windowMaximizeButton = (Button)this.Template.FindName("PART_WindowMaximize", this);
            if (this.windowMaximizeButton != null)
            {
                if (this.ResizeMode == ResizeMode.NoResize)
                    this.windowMaximizeButton.Visibility = Visibility.Collapsed;
                else if (this.ResizeMode == ResizeMode.CanMinimize)
                    this.windowMaximizeButton.IsEnabled = false;
                else
                    this.windowMaximizeButton.Click += this.Maximize;
            }
        }

        public virtual void UUIWindowClose(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        public virtual void Maximize(object sender, RoutedEventArgs e)
        {
            this.ResizeWindow();
        }

        public virtual void Minimize(object sender, RoutedEventArgs e)
        {
            // Repeats the NoResize check so a direct call cannot minimize a non-resizable window.
            if (this.ResizeMode != ResizeMode.NoResize)
                this.WindowState = WindowState.Minimized;
        }
    }
}
