/*
 * Execution ribbon group for reference correction; its constructor makes the
 * IReferenceCorrectionTaskViewModel the DataContext and then builds the group from XAML.
 */
using System.Windows.Controls.Ribbon;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels.ReferenceCorrection;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Views.ReferenceCorrection
{
  /// <summary>
  /// Interaction logic for ExecutionRibbonGroupView.xaml
  /// </summary>
  public partial class ExecutionRibbonGroupView : RibbonGroup
  {
    public ExecutionRibbonGroupView(IReferenceCorrectionTaskViewModel viewModel)
    {
      DataContext = viewModel;
      InitializeComponent();
    }
  }
}
