/*
 * Image information control for CalibrateImageShifts; everything it displays is bound to the
 * CalibrateImageShifts task view model.
 */
using System.Windows.Controls;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Views.CalibrateImageShifts;

/// <summary>
///     Interaction logic for ImageInfoView.xaml
/// </summary>
public partial class ImageInfoView : UserControl
{
    public ImageInfoView(CalibrateImageShiftsTaskViewModel viewModel)
    {
        // Set before the markup is loaded so each binding finds the view model when it is created.
        DataContext = viewModel;

        InitializeComponent();
    }
}
