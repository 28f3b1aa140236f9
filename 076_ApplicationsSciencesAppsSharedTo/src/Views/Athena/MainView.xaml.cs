/*
 * Main Athena user control. It uses the same AthenaTaskViewModel type as its DataContext, assigned
 * before InitializeComponent.
 */
using System.Windows.Controls;
using Applications.SciencesAppsShared.Tools.UserInterfaceWpf.ViewModels;

namespace Applications.SciencesAppsShared.Tools.UserInterfaceWpf.Views.Athena
{
    public partial class MainView: UserControl
    {
        public MainView(AthenaTaskViewModel viewModel)
        {
            DataContext = viewModel;

            InitializeComponent();
        }
    }
}
