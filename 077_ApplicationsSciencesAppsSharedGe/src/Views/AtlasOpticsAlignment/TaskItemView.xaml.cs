using System.Windows.Controls;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels;
using Applications.SciencesAppsShared.InfrastructureWpf.UITestAutomation;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Views.AtlasOpticsAlignment
{
   /// <summary>
   /// Interaction logic for TaskItemView.xaml
   /// </summary>
   public partial class TaskItemView : TaskItemViewBase
   { 
      /// <summary>
      /// Constructor with specific view model
      /// </summary>
      /// <param name="viewModel">View model specific to this view</param>
      public TaskItemView(AtlasOpticsAlignmentTaskViewModel viewModel)
      {
         // Setting the DataContext before InitializeComponent lets the task item's bindings
         // resolve against the view model from the start.
         DataContext = viewModel;

         InitializeComponent();
      }
   }
}
