using System.Windows;
using Applications.SciencesAppsShared.UserInterfaceWpf.Common.ViewModels;

namespace Applications.SciencesAppsShared.UserInterfaceWpf.Common.Views
{
    /// <summary>
    /// Interaction logic for the splash window.
    /// </summary>
    public partial class SplashWindow
    {
        public SplashWindow()
        {
            // InitializeComponent loads the XAML and creates SplashImage and StartupProgressBar,
            // so neither exists before this call.
            InitializeComponent();
        }
    }
}
