/*
 * Ribbon group for optimized-position calibrations; it accepts any IOptimizedPositionTaskViewModel
 * implementation as its binding source.
 */
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels.OptimizedPosition;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Views.OptimizedPosition;

public partial class OptimizedPositionCalibrationsRibbonGroupView
{
    public OptimizedPositionCalibrationsRibbonGroupView(IOptimizedPositionTaskViewModel viewModel)
    {
        // Set before InitializeComponent so bindings see the view model immediately.
        DataContext = viewModel;

        InitializeComponent();
    }
}
