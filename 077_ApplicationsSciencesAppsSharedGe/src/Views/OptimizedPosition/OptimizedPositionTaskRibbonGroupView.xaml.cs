/*
 * Ribbon group for the optimized-position task, bound through the IOptimizedPositionTaskViewModel
 * interface rather than a concrete class.
 */
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels.OptimizedPosition;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Views.OptimizedPosition;

public partial class OptimizedPositionTaskRibbonGroupView
{
    public OptimizedPositionTaskRibbonGroupView(IOptimizedPositionTaskViewModel viewModel)
    {
        // Assigned before the markup is loaded so bindings resolve at once.
        DataContext = viewModel;

        InitializeComponent();
    }
}
