/*
 * Ribbon group for image filter settings; the class is named ImageFilterSettingsRibbonGroupView
 * and binds to the ImageFiltersSettings task view model.
 */
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Views.ImageFiltersSettings;

/// <summary>
///     Interaction logic for ImageFilterSettingsRibbonGroupView.xaml
/// </summary>
public partial class ImageFilterSettingsRibbonGroupView
{
    public ImageFilterSettingsRibbonGroupView(ImageFiltersSettingsTaskViewModel viewModel)
    {
        // Set before InitializeComponent so every binding in the markup sees the view model.
        DataContext = viewModel;

        InitializeComponent();
    }
}
