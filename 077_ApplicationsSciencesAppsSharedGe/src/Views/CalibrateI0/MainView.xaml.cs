/*
 * Main CalibrateI0 view: after binding the view model, it shares its name scope with a menu item
 * and links the crosshair overlay to the image display's pan and zoom data.
 */
using System.Windows;
using System.Windows.Controls;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Views.CalibrateI0;

/// <summary>
///     Interaction logic for MainView.xaml
/// </summary>
public partial class MainView : UserControl
{
    public MainView(CalibrateI0TaskViewModel viewModel)
    {
        DataContext = viewModel;

        InitializeComponent();

        // Runs after InitializeComponent, which creates both the menu item and the view's name
        // scope; names declared in this view can then be resolved from the item.
        NameScope.SetNameScope(MoveStageHereMenuItem, NameScope.GetNameScope(this));
        // The crosshair control takes the image display's PanZoomData; both controls exist only
        // once the markup has loaded.
        CalibrateIOCrosshairControl.PanZoomData = ImageDisplayControl.PanZoomData;
    }
}
