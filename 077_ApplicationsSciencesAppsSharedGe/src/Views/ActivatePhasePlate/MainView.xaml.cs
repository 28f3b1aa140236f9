using System.Windows.Controls;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Views.ActivatePhasePlate
{
   /// <summary>
   /// Interaction logic for MainView.xaml
   /// </summary>
   public partial class MainView : UserControl
   {
      /// <summary>
      /// Constructor with specific view model
      /// </summary>
      /// <param name="viewModel">View model to bind to</param>
      public MainView(ActivatePhasePlateTaskViewModel viewModel)
      {
         // Setting the DataContext before InitializeComponent lets the bindings in the markup
         // resolve against the view model from the start.
         DataContext = viewModel;

         InitializeComponent();
      }
   }
}
