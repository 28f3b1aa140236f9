/*
 * Ribbon group view for the offline instrument task. Its XAML binds to the injected
 * OfflineInstrumentViewModel, which is assigned as DataContext before InitializeComponent.
 */
using Applications.SciencesAppsShared.Tools.UserInterfaceWpf.ViewModels;
using System.Windows.Controls.Ribbon;

namespace Applications.SciencesAppsShared.Tools.UserInterfaceWpf.Views.OfflineInstrument;

public partial class OfflineInstrumentSaveRibbonGroupView : RibbonGroup
{
    public OfflineInstrumentSaveRibbonGroupView(OfflineInstrumentViewModel viewModel)
    {
        this.DataContext = viewModel;
        InitializeComponent();
    }
}
