/*
 * Histogram view bound to the acquisition and optics settings view model, which is set before the
 * markup initialises.
 */
namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Views.AcquisitionAndOpticsSettings {
    using System.Windows.Controls;
    using Applications.SciencesAppsShared.General.UserInterface.ViewModels.AcquisitionAndOpticsSettings;

    public partial class HistogramView : UserControl {
        public HistogramView(IAcquisitionAndOpticsSettingsViewModel viewModel) {
            DataContext = viewModel;
            InitializeComponent();
        }
    }
}
