/*
 * Ribbon group whose constructor binds it to the shared automated acquisition view model before
 * building its XAML content.
 */
using Applications.EpuD.UserInterface.ViewModels;

namespace Applications.EpuD.UserInterface.Views.AutomatedAcquisition
{
    public partial class AcquisitionRibbonGroup
    {
        public AcquisitionRibbonGroup(AutomatedAcquisitionViewModel viewModel)
        {
            DataContext = viewModel;
            InitializeComponent();
        }
    }
}
