/*
 * Task list item for ImageFiltersSettings, derived from TaskItemViewBase in the UI test automation
 * namespace and bound to the task view model.
 */
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels;
using Applications.SciencesAppsShared.InfrastructureWpf.UITestAutomation;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Views.ImageFiltersSettings;

public partial class TaskItemView : TaskItemViewBase
{
    public TaskItemView(ImageFiltersSettingsTaskViewModel viewModel)
    {
        // The data context is set before the markup loads.
        DataContext = viewModel;

        InitializeComponent();
    }
}
