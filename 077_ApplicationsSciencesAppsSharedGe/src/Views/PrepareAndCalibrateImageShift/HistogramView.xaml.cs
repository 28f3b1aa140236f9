/*
 * Histogram view for image-shift preparation and calibration; the
 * PrepareAndCalibrateImageShiftsTaskViewModel from the caller becomes its DataContext before
 * InitializeComponent runs.
 */
using System.Windows.Controls;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Views.PrepareAndCalibrateImageShift
{
  /// <summary>
  /// Interaction logic for HistogramView.xaml
  /// </summary>
  public partial class HistogramView : UserControl
  {
    public HistogramView(
      PrepareAndCalibrateImageShiftsTaskViewModel viewModel)
    {
      DataContext = viewModel;
      InitializeComponent();
    }
  }
}
