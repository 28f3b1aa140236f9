/*
 * Main view of the optimized-position task, bound to the IOptimizedPositionTaskViewModel passed in
 * before its XAML tree is built.
 */
using System.Windows.Controls;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels.OptimizedPosition;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Views.OptimizedPosition
{
  /// <summary>
  /// Interaction logic for MainView.xaml
  /// </summary>
  public partial class MainView : UserControl
  {
    public MainView(IOptimizedPositionTaskViewModel viewModel)
    {
      DataContext = viewModel;
      InitializeComponent();
    }
  }
}
