/*
 * Code-behind for an exposure settings ribbon group that uses the shared acquisition and optics
 * settings view model as the data context for its XAML.
 */
using System.Windows.Controls;
using Applications.SciencesAppsShared.General.UserInterface.ViewModels.AcquisitionAndOpticsSettings;
using Applications.SciencesAppsShared.InfrastructureWpf.Controls;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Views.AcquisitionAndOpticsSettings
{
   public partial class ExposureSettingsRibbonGroupView
   {
      public ExposureSettingsRibbonGroupView(IAcquisitionAndOpticsSettingsViewModel viewModel)
      {
         // Set ahead of InitializeComponent so XAML bindings see the view model from creation.
         DataContext = viewModel;

         InitializeComponent();
      }
   }
}
