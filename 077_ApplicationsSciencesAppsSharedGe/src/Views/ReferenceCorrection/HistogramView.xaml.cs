/*
 * Histogram view of the reference-correction task, bound to the IReferenceCorrectionTaskViewModel
 * given to it, which is set before the XAML is loaded.
 */
using System.Windows.Controls;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels.ReferenceCorrection;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Views.ReferenceCorrection
{
  /// <summary>
  /// Interaction logic for HistogramView.xaml
  /// </summary>
  public partial class HistogramView : UserControl
  {
    public HistogramView(IReferenceCorrectionTaskViewModel viewModel)
    {
      DataContext = viewModel;
      InitializeComponent();
    }
  }
}
