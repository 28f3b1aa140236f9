/*
 * Main view for the ImageFiltersSettings task; its bindings use the view model supplied by the
 * caller.
 */
using System.Windows.Controls;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Views.ImageFiltersSettings;

/// <summary>
///     Interaction logic for MainView.xaml
/// </summary>
public partial class MainView : UserControl
{
    public MainView(ImageFiltersSettingsTaskViewModel viewModel)
    {
        // Set before InitializeComponent so markup bindings find the view model as soon as they
        // exist.
        DataContext = viewModel;

        InitializeComponent();
    }
}
