/*
 * Screening ribbon group that takes the batch setup view model as its data context.
 */
using Applications.EpuD.UserInterface.ViewModels;

namespace Applications.EpuD.UserInterface.Views.BatchSetup
{
    public partial class ScreeningRibbonGroup
    {
        public ScreeningRibbonGroup(BatchSetupViewModel viewModel)
        {
            DataContext = viewModel;
            InitializeComponent();
        }
    }
}
