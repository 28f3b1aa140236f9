/*
 * Task list entry for the settings task, built on TaskItemViewBase. It binds to the injected
 * DMPTaskViewModel, which is set as DataContext before the XAML loads.
 */
using Applications.SciencesAppsShared.InfrastructureWpf.UITestAutomation;
using Applications.SciencesAppsShared.Tools.UserInterfaceWpf.ViewModels;

namespace Applications.SciencesAppsShared.Tools.UserInterfaceWpf.Views.DMP;

/// <summary>
/// Interaction logic for TaskItemView.xaml
/// </summary>
public partial class TaskItemView : TaskItemViewBase
{
    public TaskItemView(DMPTaskViewModel viewModel)
    {
        DataContext = viewModel;
        InitializeComponent();
    }
}
