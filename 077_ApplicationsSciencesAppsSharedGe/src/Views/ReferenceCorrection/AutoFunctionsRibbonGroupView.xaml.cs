/*
 * Auto-functions ribbon group bound to the IReferenceCorrectionTaskViewModel it receives.
 */
using System.Windows.Controls.Ribbon;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels.ReferenceCorrection;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Views.ReferenceCorrection
{
  /// <summary>
  /// Interaction logic for AutoFunctionsRibbonGroupView.xaml
  /// </summary>
  public partial class AutoFunctionsRibbonGroupView : RibbonGroup
  {
    public AutoFunctionsRibbonGroupView(IReferenceCorrectionTaskViewModel viewModel)
    {
      InitializeComponent();
      // Assigned after InitializeComponent, so bindings first evaluate against any inherited
      // DataContext and re-evaluate once this one is set.
      DataContext = viewModel;
    }
  }
}
