/*
 * Main view of the reference-correction task, whose code-behind only sets the
 * IReferenceCorrectionTaskViewModel as DataContext and loads the XAML.
 */
using System.Windows.Controls;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels.ReferenceCorrection;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Views.ReferenceCorrection
{
  /// <summary>
  /// Interaction logic for MainView.xaml
  /// </summary>
  public partial class MainView : UserControl
  {
    public MainView(IReferenceCorrectionTaskViewModel viewModel)
    {
      DataContext = viewModel;
      InitializeComponent();
    }
  }
}
