using System.Windows.Controls.Ribbon;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Views.ActivatePhasePlate
{
   /// <summary>
   /// Interaction logic for ActivatePhasePlateRibbonGroupView.xaml
   /// </summary>
   public partial class ActivatePhasePlateRibbonGroupView : RibbonGroup
   {
      /// <summary>
      /// Constructor with specific view model
      /// </summary>
      /// <param name="viewModel">View model specific to this view</param>
      public ActivatePhasePlateRibbonGroupView(ActivatePhasePlateTaskViewModel viewModel)
      {
         // Setting the DataContext before InitializeComponent lets the ribbon group's bindings
         // resolve against the view model at once.
         DataContext = viewModel;

         InitializeComponent();
      }
   }
}
