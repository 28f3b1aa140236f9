/*
 * Ribbon group for choosing an image filter preset; it shares the ImageFiltersSettings task view
 * model with the task's other views.
 */
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Views.ImageFiltersSettings;

/// <summary>
///     Interaction logic for ImageFiltersPresetSelectionRibbonGroupView.xaml
/// </summary>
public partial class ImageFiltersPresetSelectionRibbonGroupView
{
    public ImageFiltersPresetSelectionRibbonGroupView(ImageFiltersSettingsTaskViewModel viewModel)
    {
        // Assigned before the markup loads so the preset bindings resolve immediately.
        DataContext = viewModel;

        InitializeComponent();
    }
}
