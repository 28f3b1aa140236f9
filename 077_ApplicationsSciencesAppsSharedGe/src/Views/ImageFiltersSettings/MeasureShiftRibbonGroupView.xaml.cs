/*
 * Ribbon group for measuring shifts within the ImageFiltersSettings task, bound to that task's
 * view model.
 */
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Views.ImageFiltersSettings;

/// <summary>
///     Interaction logic for MeasureShiftRibbonGroupView.xaml
/// </summary>
public partial class MeasureShiftRibbonGroupView
{
    public MeasureShiftRibbonGroupView(ImageFiltersSettingsTaskViewModel viewModel)
    {
        // Set ahead of InitializeComponent so ribbon bindings resolve immediately.
        DataContext = viewModel;

        InitializeComponent();
    }
}
