using System.Windows;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Interactivity;
using UnifiedUI.Controls;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Views.PrepareAndCalibrateImageShift
{
  /// <summary>
  /// Interaction logic for ImageShiftCalibrationTutorialWindow.xaml
  /// </summary>
  public partial class ImageShiftCalibrationTutorialWindow : UUIModal
  {
    /// <summary>
    /// Kept so the close handler can notify the view model that was passed in.
    /// </summary>
    readonly ImageShiftCalibrationTutorialNotification _viewmodel;

    public ImageShiftCalibrationTutorialWindow(ImageShiftCalibrationTutorialNotification viewmodel)
    {
      _viewmodel = viewmodel;
      DataContext = viewmodel;
      InitializeComponent();
    }
    
#pragma warning disable CA1501 // Avoid excessive inheritance
    /// <summary>
    /// Intercept the close event so the correct dialog state can be reported.
    /// </summary>
    public override void UUIModalClose(object sender, RoutedEventArgs e)
#pragma warning restore CA1501 // Avoid excessive inheritance
    {
      // The view model is told first, so it reports the dialog state before the window goes.
      // base.Close then shuts the window.
      _viewmodel.OnDialogClosed();
      base.Close();
    }
  }
}
