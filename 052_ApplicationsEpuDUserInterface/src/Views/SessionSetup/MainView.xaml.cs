/*
 * Session setup main view, with its data context set to the session setup task view model.
 */
using Applications.EpuD.UserInterface.ViewModels;

namespace Applications.EpuD.UserInterface.Views.SessionSetup
{
    public partial class MainView
    {
        public MainView(SessionSetupTaskViewModel viewModel)
        {
            DataContext = viewModel;
            InitializeComponent();
        }
    }
}
