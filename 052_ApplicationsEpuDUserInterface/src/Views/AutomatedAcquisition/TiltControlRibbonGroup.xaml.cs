/*
 * Tilt control ribbon group that binds to the automated acquisition view model passed in.
 */
using Applications.EpuD.UserInterface.ViewModels;

namespace Applications.EpuD.UserInterface.Views.AutomatedAcquisition
{
    public partial class TiltControlRibbonGroup
    {
        public TiltControlRibbonGroup(AutomatedAcquisitionViewModel viewModel)
        {
            DataContext = viewModel;
            InitializeComponent();
        }
    }
}
