/*
 * Ribbon group that takes the automated acquisition view model as data context before its XAML is
 * loaded.
 */
using Applications.EpuD.UserInterface.ViewModels;

namespace Applications.EpuD.UserInterface.Views.AutomatedAcquisition
{
    public partial class ExecutionRibbonGroup
    {
        public ExecutionRibbonGroup(AutomatedAcquisitionViewModel viewModel)
        {
            DataContext = viewModel;
            InitializeComponent();
        }
    }
}
