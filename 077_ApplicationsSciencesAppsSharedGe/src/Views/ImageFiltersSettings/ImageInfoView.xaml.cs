/*
 * Image information control for the ImageFiltersSettings task, with the passed-in task view model
 * as its data context.
 */
using System.Windows.Controls;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Views.ImageFiltersSettings;

/// <summary>
///     Interaction logic for ImageInfoView.xaml
/// </summary>
public partial class ImageInfoView : UserControl
{
    public ImageInfoView(ImageFiltersSettingsTaskViewModel viewModel)
    {
        // Assigned before the markup loads so bindings resolve against it as they are created.
        DataContext = viewModel;

        InitializeComponent();
    }
}
