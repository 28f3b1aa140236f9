/*
 * Main content view for the settings task. The injected DMPTaskViewModel becomes its DataContext
 * before InitializeComponent, so XAML bindings resolve against it from the start.
 */
using Applications.SciencesAppsShared.Tools.UserInterfaceWpf.ViewModels;
using System.Windows.Controls;

namespace Applications.SciencesAppsShared.Tools.UserInterfaceWpf.Views.DMP
{
    /// <summary>
    /// Interaction logic for MainView.xaml
    /// </summary>
    public partial class MainView : UserControl
    {
        public MainView(DMPTaskViewModel viewModel)
        {
            this.DataContext = viewModel;
            InitializeComponent();
        }
    }
}
