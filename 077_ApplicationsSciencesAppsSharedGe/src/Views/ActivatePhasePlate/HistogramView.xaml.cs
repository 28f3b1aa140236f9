using System.Windows.Controls;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Views.ActivatePhasePlate
{
   /// <summary>
   /// Display of the lower part of the main view
   /// </summary>
   public partial class HistogramView : UserControl
   {
      /// <summary>
      /// Constructor with specific view model
      /// </summary>
      /// <param name="viewModel">View model specific to this view</param>
      public HistogramView(ActivatePhasePlateTaskViewModel viewModel)
      {
         // Setting the DataContext before InitializeComponent lets the bindings in the markup
         // resolve against the view model from the start.
         DataContext = viewModel;

         InitializeComponent();
      }
   }
}
