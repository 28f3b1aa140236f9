/*
 * Main view of the image-shift calibration task; its constructor sets the
 * PrepareAndCalibrateImageShiftsTaskViewModel as DataContext and then loads the XAML.
 */
using System.Windows.Controls;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Views.PrepareAndCalibrateImageShift
{
  /// <summary>
  /// Interaction logic for MainView.xaml
  /// </summary>
  public partial class MainView : UserControl
  {
    public MainView(PrepareAndCalibrateImageShiftsTaskViewModel viewModel)
    {
      DataContext = viewModel;
      InitializeComponent();
    }
  }
}
