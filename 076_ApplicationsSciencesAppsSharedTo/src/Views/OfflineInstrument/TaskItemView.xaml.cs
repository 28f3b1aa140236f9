/*
 * Task list entry for the offline instrument task, built on TaskItemViewBase. It shares its class
 * name with the DMP entry but lives in its own namespace and binds to an
 * OfflineInstrumentViewModel.
 */
using Applications.SciencesAppsShared.InfrastructureWpf.UITestAutomation;
using Applications.SciencesAppsShared.Tools.UserInterfaceWpf.ViewModels;

namespace Applications.SciencesAppsShared.Tools.UserInterfaceWpf.Views.OfflineInstrument;

/// <summary>
/// Interaction logic for TaskItemView.xaml
/// </summary>
public partial class TaskItemView : TaskItemViewBase
{
    public TaskItemView(OfflineInstrumentViewModel viewModel)
    {
        DataContext = viewModel;
        InitializeComponent();
    }
}
