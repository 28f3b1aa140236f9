/*
 * Position ribbon group for batch setup, bound to the batch setup view model.
 */
using Applications.EpuD.UserInterface.ViewModels;

namespace Applications.EpuD.UserInterface.Views.BatchSetup
{
    public partial class PositionRibbonGroup
    {
        public PositionRibbonGroup(BatchSetupViewModel viewModel)
        {
            DataContext = viewModel;
            InitializeComponent();
        }
    }
}
