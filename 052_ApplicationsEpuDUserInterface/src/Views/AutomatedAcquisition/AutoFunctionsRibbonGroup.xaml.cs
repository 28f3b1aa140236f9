/*
 * Ribbon group bound to the automated acquisition view model, which is assigned before
 * InitializeComponent builds its bindings.
 */
using Applications.EpuD.UserInterface.ViewModels;

namespace Applications.EpuD.UserInterface.Views.AutomatedAcquisition
{
    public partial class AutoFunctionsRibbonGroup
    {
        public AutoFunctionsRibbonGroup(AutomatedAcquisitionViewModel viewModel)
        {
            DataContext = viewModel;
            InitializeComponent();
        }
    }
}
