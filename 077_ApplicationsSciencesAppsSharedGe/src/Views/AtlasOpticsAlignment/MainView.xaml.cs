/*
 * Main view of the atlas optics alignment task; it binds to that task's view model and shares its
 * name scope with the embedded marker control.
 */
using System.Windows;
using System.Windows.Controls;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Views.AtlasOpticsAlignment
{
   /// <summary>
   /// Interaction logic for MainView.xaml
   /// </summary>
   public partial class MainView : UserControl
   {
      public MainView(AtlasOpticsAlignmentTaskViewModel viewModel)
      {
         DataContext = viewModel;

         InitializeComponent();

         // Gives MarkerControl this view's name scope so that names looked up from inside it
         // resolve to elements defined in this view; this must follow InitializeComponent, which
         // creates both the control and the scope.
         NameScope.SetNameScope(MarkerControl, NameScope.GetNameScope(this));

      }
   }
}
