/*
 * Image information view, bound to the acquisition and optics settings view model before its
 * markup initialises.
 */
namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Views.AcquisitionAndOpticsSettings {
    using System.Windows.Controls;

    using Applications.SciencesAppsShared.General.UserInterface.ViewModels.AcquisitionAndOpticsSettings;

    public partial class ImageInfoView : UserControl {
        public ImageInfoView(IAcquisitionAndOpticsSettingsViewModel viewModel) {
            DataContext = viewModel;
            InitializeComponent();
        }
    }
}
