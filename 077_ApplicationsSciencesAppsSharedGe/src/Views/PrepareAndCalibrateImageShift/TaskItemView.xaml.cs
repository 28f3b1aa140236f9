/*
 * Task-list entry for image-shift calibration, derived from TaskItemViewBase; the constructor
 * binds it to the PrepareAndCalibrateImageShiftsTaskViewModel before loading its XAML.
 */
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels;
using Applications.SciencesAppsShared.InfrastructureWpf.UITestAutomation;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Views.PrepareAndCalibrateImageShift
{
  /// <summary>
  /// Interaction logic for TaskItemView.xaml
  /// </summary>
  public partial class TaskItemView : TaskItemViewBase
  {
    public TaskItemView(
      PrepareAndCalibrateImageShiftsTaskViewModel viewModel)
    {
      DataContext = viewModel;
      InitializeComponent();
    }
  }
}
