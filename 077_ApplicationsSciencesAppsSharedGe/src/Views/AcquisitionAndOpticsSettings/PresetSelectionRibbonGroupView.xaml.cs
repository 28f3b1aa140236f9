/*
 * Ribbon group for choosing presets. It binds to the shared acquisition and optics view model,
 * which is assigned before InitializeComponent.
 */
namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Views.AcquisitionAndOpticsSettings {
    using System.Windows.Controls;
    using System.Windows.Controls.Ribbon;
    using Applications.SciencesAppsShared.General.UserInterface.ViewModels.AcquisitionAndOpticsSettings;

    public partial class PresetSelectionRibbonGroupView : RibbonGroup {
        public PresetSelectionRibbonGroupView(IAcquisitionAndOpticsSettingsViewModel viewModel) {
            DataContext = viewModel;
            InitializeComponent();
        }
    }
}
