/*
 * Task list item for CalibrateImageShifts; it derives from TaskItemViewBase in the UI test
 * automation namespace and binds to this task's view model.
 */
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels;
using Applications.SciencesAppsShared.InfrastructureWpf.UITestAutomation;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Views.CalibrateImageShifts;

/// <summary>
///     Interaction logic for TaskItemView.xaml
/// </summary>
public partial class TaskItemView : TaskItemViewBase
{
    public TaskItemView(CalibrateImageShiftsTaskViewModel viewModel)
    {
        // Assigned before the markup loads so item bindings resolve at once.
        DataContext = viewModel;

        InitializeComponent();
    }
}
