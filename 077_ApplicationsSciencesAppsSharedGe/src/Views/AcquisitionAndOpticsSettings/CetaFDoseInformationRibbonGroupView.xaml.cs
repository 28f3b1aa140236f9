/*
 * Code-behind for a dose information ribbon group which, unlike the sibling views, needs the
 * concrete acquisition and optics task view model rather than the interface.
 */
using System.Windows.Controls;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels.AcquisitionAndOpticsSettings;
using Applications.SciencesAppsShared.InfrastructureWpf.Controls;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Views.AcquisitionAndOpticsSettings
{
   public partial class CetaFDoseInformationRibbonGroupView
   {
      public CetaFDoseInformationRibbonGroupView(AcquisitionAndOpticsSettingsTaskViewModel viewModel)
      {
         // Set before InitializeComponent so bindings to members of the concrete type resolve from
         // the start.
         DataContext = viewModel;

         InitializeComponent();
      }
   }
}
