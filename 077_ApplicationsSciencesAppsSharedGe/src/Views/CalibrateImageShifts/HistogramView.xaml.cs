/*
 * Histogram control for the CalibrateImageShifts task, with the task view model that the caller
 * passes in as its data context.
 */
using System.Windows.Controls;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Views.CalibrateImageShifts;

/// <summary>
///     Interaction logic for HistogramView.xaml
/// </summary>
public partial class HistogramView : UserControl
{
    public HistogramView(CalibrateImageShiftsTaskViewModel viewModel)
    {
        // Assigned before InitializeComponent so bindings created from the markup pick it up
        // directly.
        DataContext = viewModel;

        InitializeComponent();
    }
}
