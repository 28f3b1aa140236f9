/*
 * Task list item for CalibrateI0; it derives from TaskItemViewBase in the UI test automation
 * namespace and binds to the task view model.
 */
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels;
using Applications.SciencesAppsShared.InfrastructureWpf.UITestAutomation;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Views.CalibrateI0;

/// <summary>
///     Interaction logic for TaskItemView.xaml
/// </summary>
public partial class TaskItemView : TaskItemViewBase
{
    public TaskItemView(CalibrateI0TaskViewModel viewModel)
    {
        // The data context is set before the markup loads so item bindings resolve immediately.
        DataContext = viewModel;

        InitializeComponent();
    }
}
