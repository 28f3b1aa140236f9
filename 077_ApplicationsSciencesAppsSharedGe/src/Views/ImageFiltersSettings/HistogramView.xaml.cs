/*
 * Histogram control for the ImageFiltersSettings task, bound to the ImageFiltersSettings task view
 * model that the caller passes in.
 */
using System.Windows.Controls;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Views.ImageFiltersSettings;

/// <summary>
///     Interaction logic for HistogramView.xaml
/// </summary>
public partial class HistogramView : UserControl
{
    public HistogramView(ImageFiltersSettingsTaskViewModel viewModel)
    {
        // Set before InitializeComponent so bindings created from the markup find it straight
        // away.
        DataContext = viewModel;

        InitializeComponent();
    }
}
