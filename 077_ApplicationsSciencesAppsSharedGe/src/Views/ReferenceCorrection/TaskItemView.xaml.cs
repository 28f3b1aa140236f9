/*
 * Reference-correction entry in the task list, derived from TaskItemViewBase and bound to the
 * IReferenceCorrectionTaskViewModel passed to its constructor before its XAML loads.
 */
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels.ReferenceCorrection;
using Applications.SciencesAppsShared.InfrastructureWpf.UITestAutomation;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Views.ReferenceCorrection
{
  /// <summary>
  /// Interaction logic for TaskItemView.xaml
  /// </summary>
  public partial class TaskItemView : TaskItemViewBase
  {
    public TaskItemView(IReferenceCorrectionTaskViewModel viewModel)
    {
      DataContext = viewModel;
      InitializeComponent();
    }
  }
}
