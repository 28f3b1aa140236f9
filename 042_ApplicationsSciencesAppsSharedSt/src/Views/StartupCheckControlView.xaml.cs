/*
 * Code-behind for the startup check control; its constructor only loads the XAML-defined content
 * through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace Applications.SciencesAppsShared.StartupChecks.UserInterfaceWpf.Views
{
    /// <summary>
    /// Interaction logic for StartupCheckControlView.xaml
    /// </summary>
    public partial class StartupCheckControlView : UserControl
    {
        public StartupCheckControlView()
        {
            InitializeComponent();
        }
    }
}
