/*
 * Ribbon group for the CalibrateImageShifts task, using the passed-in task view model as its
 * binding source.
 */
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Views.CalibrateImageShifts;

/// <summary>
///     Interaction logic for RibbonGroupView.xaml
/// </summary>
public partial class RibbonGroupView
{
    public RibbonGroupView(CalibrateImageShiftsTaskViewModel viewModel)
    {
        // Set ahead of InitializeComponent so ribbon bindings see it immediately.
        DataContext = viewModel;

        InitializeComponent();
    }
}
