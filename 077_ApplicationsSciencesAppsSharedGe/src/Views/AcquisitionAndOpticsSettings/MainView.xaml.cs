/*
 * Main acquisition and optics settings view, which binds to the shared view model.
 */
namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Views.AcquisitionAndOpticsSettings {
    using System.Windows;
    using System.Windows.Controls;
    using Applications.SciencesAppsShared.General.UserInterface.ViewModels.AcquisitionAndOpticsSettings;

    public partial class MainView : UserControl {
        public MainView(IAcquisitionAndOpticsSettingsViewModel viewModel) {
            DataContext = viewModel;
            InitializeComponent();
            // Menu items and overlay controls that sit outside this view's tree do not inherit its
            // name scope. Giving them this scope lets their name-based bindings find elements in
            // the view. This must follow InitializeComponent, which assigns these fields.
            NameScope.SetNameScope(MoveStageHereMenuItem, NameScope.GetNameScope(this));
            NameScope.SetNameScope(MoveStageAndAcquireMenuItem, NameScope.GetNameScope(this));
            NameScope.SetNameScope(ShowImageCenterMenuItem, NameScope.GetNameScope(this));
            NameScope.SetNameScope(ImageCenterControl, NameScope.GetNameScope(this));
            NameScope.SetNameScope(AcquisitionOpticsCrosshairControl, NameScope.GetNameScope(this));

        }
    }
}
