/*
 * Code-behind for the startup checks window; the constructor only loads the window's XAML-defined
 * content.
 */
using System.Windows;
namespace Applications.SciencesAppsShared.StartupChecks.UserInterfaceWpf.Views
{
    /// <summary>
    /// Interaction logic for StartupChecksWindow.xaml
    /// </summary>
    public partial class StartupChecksWindow : Window
    {
        public StartupChecksWindow()
        {
            InitializeComponent();
        }
    }
}
