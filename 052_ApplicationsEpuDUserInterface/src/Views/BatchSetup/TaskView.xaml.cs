/*
 * Batch setup task view, bound to the view model given to its constructor.
 */
using Applications.EpuD.UserInterface.ViewModels;

namespace Applications.EpuD.UserInterface.Views.BatchSetup
{
    public partial class TaskView
    {
        public TaskView(BatchSetupViewModel viewModel)
        {
            DataContext = viewModel;
            InitializeComponent();
        }
    }
}
