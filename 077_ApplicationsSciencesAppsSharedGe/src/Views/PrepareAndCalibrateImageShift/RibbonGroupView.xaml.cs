/*
 * Ribbon group for the image-shift calibration task; the constructor makes the
 * PrepareAndCalibrateImageShiftsTaskViewModel its DataContext before InitializeComponent builds
 * the group's contents.
 */
using System.Windows.Controls.Ribbon;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Views.PrepareAndCalibrateImageShift
{
  /// <summary>
  /// Interaction logic for RibbonGroupView.xaml
  /// </summary>
  public partial class RibbonGroupView : RibbonGroup
  {
    public RibbonGroupView(
      PrepareAndCalibrateImageShiftsTaskViewModel viewModel)
    {
      DataContext = viewModel;
      InitializeComponent();
    }
  }
}
