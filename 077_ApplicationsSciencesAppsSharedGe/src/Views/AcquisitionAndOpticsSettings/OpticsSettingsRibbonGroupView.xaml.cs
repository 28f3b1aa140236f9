/*
 * Ribbon group for optics settings. It takes the shared acquisition and optics view model as its
 * DataContext before its markup loads.
 */
namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Views.AcquisitionAndOpticsSettings {
    using System.Windows.Controls;
    using System.Windows.Controls.Ribbon;
    using Applications.SciencesAppsShared.General.UserInterface.ViewModels.AcquisitionAndOpticsSettings;

    public partial class OpticsSettingsRibbonGroupView : RibbonGroup {
        public OpticsSettingsRibbonGroupView(IAcquisitionAndOpticsSettingsViewModel viewModel) {
            DataContext = viewModel;
            InitializeComponent();
        }
    }
}
