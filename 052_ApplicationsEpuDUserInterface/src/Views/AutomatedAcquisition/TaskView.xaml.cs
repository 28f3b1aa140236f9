/*
 * Task view for automated acquisition, with its data context set to the given view model.
 */
using Applications.EpuD.UserInterface.ViewModels;

namespace Applications.EpuD.UserInterface.Views.AutomatedAcquisition
{
    public partial class TaskView
    {
        public TaskView(AutomatedAcquisitionViewModel viewModel)
        {
            DataContext = viewModel;
            InitializeComponent();
        }
    }
}
