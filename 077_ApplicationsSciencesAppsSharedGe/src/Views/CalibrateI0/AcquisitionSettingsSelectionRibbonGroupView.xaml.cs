/*
 * Ribbon group for choosing acquisition settings; the caller passes in the CalibrateI0 task view
 * model and it becomes this view's binding source.
 */
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Views.CalibrateI0;

/// <summary>
///     Interaction logic for AcquisitionSettingsSelectionRibbonGroupView.xaml
/// </summary>
public partial class AcquisitionSettingsSelectionRibbonGroupView
{
    public AcquisitionSettingsSelectionRibbonGroupView(CalibrateI0TaskViewModel viewModel)
    {
        // Assigned before InitializeComponent so bindings in the markup find the view model as
        // soon as they are created.
        DataContext = viewModel;

        InitializeComponent();
    }
}
