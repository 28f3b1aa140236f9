/*
 * Task list entry for Athena built on TaskItemViewBase, with AthenaTaskViewModel set as its
 * DataContext before InitializeComponent.
 */
using Applications.SciencesAppsShared.InfrastructureWpf.UITestAutomation;
using Applications.SciencesAppsShared.Tools.UserInterfaceWpf.ViewModels;

namespace Applications.SciencesAppsShared.Tools.UserInterfaceWpf.Views.Athena
{
    public partial class TaskItemView: TaskItemViewBase
    {
        public TaskItemView(AthenaTaskViewModel viewModel)
        {
            DataContext = viewModel;

            InitializeComponent();
        }
    }
}
