/*
 * Task list item for the optimized-position task, bound to any IOptimizedPositionTaskViewModel
 * implementation passed in.
 */
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels.OptimizedPosition;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Views.OptimizedPosition;

public partial class TaskItemView
{
    public TaskItemView(IOptimizedPositionTaskViewModel viewModel)
    {
        // Set before InitializeComponent so bindings resolve immediately.
        DataContext = viewModel;

        InitializeComponent();
    }
}
