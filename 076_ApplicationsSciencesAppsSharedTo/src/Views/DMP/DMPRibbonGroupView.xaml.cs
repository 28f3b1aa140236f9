/*
 * Ribbon group for the settings task, bound to the injected DMPTaskViewModel. The view model is
 * assigned before InitializeComponent, so bindings find it while the XAML loads.
 */
using Applications.SciencesAppsShared.Tools.UserInterfaceWpf.ViewModels;
using System.Windows.Controls.Ribbon;

namespace Applications.SciencesAppsShared.Tools.UserInterfaceWpf.Views.DMP;

public partial class DMPRibbonGroupView : RibbonGroup
{
    public DMPRibbonGroupView(DMPTaskViewModel viewModel)
    {
        this.DataContext = viewModel;
        InitializeComponent();
    }
}
