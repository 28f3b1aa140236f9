/*
 * Code-behind for a camera settings ribbon group that uses the shared acquisition and optics
 * settings view model as the data context for its XAML.
 */
using Applications.SciencesAppsShared.General.UserInterface.ViewModels.AcquisitionAndOpticsSettings;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Views.AcquisitionAndOpticsSettings
{
   /// <summary>
   /// Interaction logic for CameraSettingsRibbonGroupView.xaml
   /// </summary>
   public partial class CameraSettingsRibbonGroupView
   {
      public CameraSettingsRibbonGroupView(IAcquisitionAndOpticsSettingsViewModel viewModel)
      {
         // Assigned first so bindings built by InitializeComponent resolve at once.
         DataContext = viewModel;
         InitializeComponent();
      }
   }
}
