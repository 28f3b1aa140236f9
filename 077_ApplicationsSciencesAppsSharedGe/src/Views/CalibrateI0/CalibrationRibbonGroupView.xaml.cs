/*
 * Ribbon group for calibration commands; it binds to the CalibrateI0 task view model that the
 * caller passes in.
 */
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Views.CalibrateI0;

/// <summary>
///     Interaction logic for CalibrationRibbonGroupView.xaml
/// </summary>
public partial class CalibrationRibbonGroupView
{
    public CalibrationRibbonGroupView(CalibrateI0TaskViewModel viewModel)
    {
        // Set before InitializeComponent so markup bindings resolve against the view model as soon
        // as they exist.
        DataContext = viewModel;

        InitializeComponent();
    }
}
