/*
 * Main automated acquisition view: it binds to the view model, loads its XAML, and then connects
 * several named elements and overlays. Some elements get the view's name scope. The ring overlay
 * follows the live image display's pan and zoom, while the ring and ruler overlays on the
 * inspection display follow the other image display.
 */
using Applications.EpuD.UserInterface.ViewModels;
using Applications.SciencesAppsShared.InfrastructureWpf.Controls.ImageDisplayControls;
using System.Windows;
using System.Windows.Controls;

namespace Applications.EpuD.UserInterface.Views.AutomatedAcquisition
{
    public partial class MainView
    {
        public MainView(AutomatedAcquisitionViewModel viewModel)
        {
            DataContext = viewModel;
            InitializeComponent();
            // These calls must follow InitializeComponent, since the named fields are only set
            // once the XAML is loaded. Each one gives these elements the view's own name scope, so
            // name lookups started from them can find elements declared in this view.
            NameScope.SetNameScope(CenterRingsHereMenuItem, NameScope.GetNameScope(this));
            NameScope.SetNameScope(InspectionInformationControl, NameScope.GetNameScope(this));
            NameScope.SetNameScope(TiltAxisControl, NameScope.GetNameScope(this));
            NameScope.SetNameScope(TiltAxisImageToggleButton, NameScope.GetNameScope(this));

            // Sharing the display's PanZoomData object keeps the ring overlay in step with panning
            // and zooming on the live image.
            RingControl.PanZoomData = LiveImageDisplayControl.PanZoomData;
            // The cast reaches PanZoomData through ImageDisplayControlBase. Both inspection
            // overlays share that display's pan and zoom state.
            RingControlOnInspectionDisplay.PanZoomData = ((ImageDisplayControlBase)ImageDisplayControl).PanZoomData;
            RulerControlOnInspectionDisplay.PanZoomData = ((ImageDisplayControlBase)ImageDisplayControl).PanZoomData;
        }
    }
}
