/*
 * Histogram view for the optimized-position task; its only logic makes the injected
 * IOptimizedPositionTaskViewModel the DataContext before the XAML is loaded.
 */
using System.Windows.Controls;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels.OptimizedPosition;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Views.OptimizedPosition
{
  /// <summary>
  /// Interaction logic for HistogramView.xaml
  /// </summary>
  public partial class HistogramView : UserControl
  {
    public HistogramView(IOptimizedPositionTaskViewModel viewModel)
    {
      DataContext = viewModel;
      InitializeComponent();
    }
  }
}
