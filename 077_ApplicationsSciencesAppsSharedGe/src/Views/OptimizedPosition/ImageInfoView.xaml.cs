/*
 * Image-information view for the optimized-position task; it sets the injected
 * IOptimizedPositionTaskViewModel as DataContext and then builds its XAML.
 */
using System.Windows.Controls;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels.OptimizedPosition;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Views.OptimizedPosition
{
  /// <summary>
  /// Interaction logic for ImageInfoView.xaml
  /// </summary>
  public partial class ImageInfoView : UserControl
  {
    public ImageInfoView(IOptimizedPositionTaskViewModel viewModel)
    {
      DataContext = viewModel;
      InitializeComponent();
    }
  }
}
