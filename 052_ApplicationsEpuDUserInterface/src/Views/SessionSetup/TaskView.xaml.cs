/*
 * Session setup task view that uses the given session setup view model as data context.
 */
using Applications.EpuD.UserInterface.ViewModels;

namespace Applications.EpuD.UserInterface.Views.SessionSetup
{
    public partial class TaskView
    {
        public TaskView(SessionSetupTaskViewModel viewModel)
        {
            DataContext = viewModel;
            InitializeComponent();
        }
    }
}
