/*
 * Main view for the CalibrateImageShifts task; the given view model is its data context, set
 * before the markup loads.
 */
using System.Windows.Controls;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Views.CalibrateImageShifts;

/// <summary>
///     Interaction logic for MainView.xaml
/// </summary>
public partial class MainView : UserControl
{
    public MainView(CalibrateImageShiftsTaskViewModel viewModel)
    {
        // Bindings declared in the markup resolve against this view model once InitializeComponent
        // runs.
        DataContext = viewModel;

        InitializeComponent();
    }
}
