/*
 * User control showing CalibrateI0 image information; its bindings all go to the task view model
 * passed in.
 */
using System.Windows.Controls;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Views.CalibrateI0;

/// <summary>
///     Interaction logic for ImageInfoView.xaml
/// </summary>
public partial class ImageInfoView : UserControl
{
    public ImageInfoView(CalibrateI0TaskViewModel viewModel)
    {
        // Set before InitializeComponent so bindings created while loading the markup see the view
        // model at once.
        DataContext = viewModel;

        InitializeComponent();
    }
}
