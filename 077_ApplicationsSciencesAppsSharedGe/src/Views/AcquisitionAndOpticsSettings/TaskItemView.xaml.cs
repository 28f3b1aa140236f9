/*
 * Task list item view deriving from TaskItemViewBase. It binds to the shared acquisition and
 * optics settings view model, which is set before initialisation.
 */
namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Views.AcquisitionAndOpticsSettings {
    using Applications.SciencesAppsShared.General.UserInterface.ViewModels.AcquisitionAndOpticsSettings;
    using Applications.SciencesAppsShared.InfrastructureWpf.UITestAutomation;

    public partial class TaskItemView : TaskItemViewBase {
        public TaskItemView(IAcquisitionAndOpticsSettingsViewModel viewModel) {
            DataContext = viewModel;
            InitializeComponent();
        }
    }
}
