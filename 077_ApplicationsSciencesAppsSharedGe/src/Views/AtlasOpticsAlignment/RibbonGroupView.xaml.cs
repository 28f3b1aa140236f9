using System.Windows.Controls.Ribbon;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Views.AtlasOpticsAlignment
{
   /// <summary>
   /// The RibbonGroupView displays the ribbon for the AtlasOpticsAlignmentTask.
   /// </summary>
   public partial class RibbonGroupView : RibbonGroup
   {
      /// <summary>
      /// Constructor with specific view model
      /// </summary>
      /// <param name="viewModel">View model specific to this view</param>
      public RibbonGroupView(AtlasOpticsAlignmentTaskViewModel viewModel)
      {
         // Setting the DataContext before InitializeComponent lets the ribbon group's bindings
         // resolve against the view model at once.
         DataContext = viewModel;

         InitializeComponent();
      }
   }
}
