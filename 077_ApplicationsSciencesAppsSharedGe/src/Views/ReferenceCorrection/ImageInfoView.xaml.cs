/*
 * Image-information view for reference correction; the injected IReferenceCorrectionTaskViewModel
 * becomes its DataContext before InitializeComponent creates the bound elements.
 */
using System.Windows.Controls;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels.ReferenceCorrection;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Views.ReferenceCorrection
{
  /// <summary>
  /// Interaction logic for ImageInfoView.xaml
  /// </summary>
  public partial class ImageInfoView : UserControl
  {
    public ImageInfoView(IReferenceCorrectionTaskViewModel viewModel)
    {
      DataContext = viewModel;
      InitializeComponent();
    }
  }
}
