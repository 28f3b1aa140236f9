/*
 * Session setup ribbon group, bound to the session setup task view model before loading.
 */
using Applications.EpuD.UserInterface.ViewModels;

namespace Applications.EpuD.UserInterface.Views.SessionSetup
{
    public partial class RibbonGroup
    {
        public RibbonGroup(SessionSetupTaskViewModel viewModel)
        {
            DataContext = viewModel;
            InitializeComponent();
        }
    }
}
