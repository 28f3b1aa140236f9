using Applications.SciencesAppsShared.General.UserInterface.ViewModels.AcquisitionAndOpticsSettings;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Controls;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Views.AcquisitionAndOpticsSettings
{
   /// <summary>
   /// Creates view to be included in the Acquisition and Optics Settings module
   /// </summary>
   public partial class AcquisitionRibbonGroupView
   {
      /// <summary>
      /// Public constructor
      /// </summary>
      /// <param name="viewModel">The view model to bind this view to</param>
      public AcquisitionRibbonGroupView(IAcquisitionAndOpticsSettingsViewModel viewModel)
      {
         // Binds through the interface, so any implementation of the acquisition and optics
         // settings view model can drive this group.
         DataContext = viewModel;
         InitializeComponent();
      }
   }
}
