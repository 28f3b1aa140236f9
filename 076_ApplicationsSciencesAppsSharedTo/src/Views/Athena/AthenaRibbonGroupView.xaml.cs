/*
 * Ribbon group for the Athena task. It sets AthenaTaskViewModel as its DataContext before
 * InitializeComponent builds the XAML.
 */
using System.Windows.Controls.Ribbon;
using Applications.SciencesAppsShared.Tools.UserInterfaceWpf.ViewModels;

namespace Applications.SciencesAppsShared.Tools.UserInterfaceWpf.Views.Athena
{
    public partial class AthenaRibbonGroupView: RibbonGroup
    {
        public AthenaRibbonGroupView(AthenaTaskViewModel viewModel)
        {
            DataContext = viewModel;

            InitializeComponent();
        }
    }
}
