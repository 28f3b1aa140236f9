/*
 * Ribbon group for the Falcon EC exposure settings. Its bindings resolve against the shared
 * acquisition and optics settings view model.
 */
namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Views.AcquisitionAndOpticsSettings {
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Ribbon;
    using Applications.SciencesAppsShared.General.UserInterface.ViewModels.AcquisitionAndOpticsSettings;
    using Applications.SciencesAppsShared.InfrastructureWpf.Controls;

    public partial class FalconECExposureSettingsRibbonGroupView : RibbonGroupEx {
        /// <summary>
        /// The DataContext is set before InitializeComponent, so bindings created while the markup
        /// loads already see the view model.
        /// </summary>
        public FalconECExposureSettingsRibbonGroupView(IAcquisitionAndOpticsSettingsViewModel viewModel) {
            DataContext = viewModel;
            InitializeComponent();
        }
    }
}
