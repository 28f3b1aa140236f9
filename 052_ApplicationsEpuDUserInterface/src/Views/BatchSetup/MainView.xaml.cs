/*
 * Main batch setup view: after binding to the view model and loading its XAML, it gives several
 * named elements the view's name scope. It then ties the ring and ruler overlays to a single image
 * display's pan and zoom state. There is one display here, so both overlays share one PanZoomData.
 */
using Applications.EpuD.UserInterface.ViewModels;
using Applications.SciencesAppsShared.InfrastructureWpf.Controls.ImageDisplayControls;
using System.Windows;
using System.Windows.Controls;

namespace Applications.EpuD.UserInterface.Views.BatchSetup
{
    public partial class MainView
    {
        public MainView(BatchSetupViewModel viewModel)
        {
            DataContext = viewModel;
            InitializeComponent();
            // This runs after InitializeComponent so the named fields exist. It lets name lookups
            // from these elements resolve names declared in this view.
            NameScope.SetNameScope(CenterRingsHereMenuItem, NameScope.GetNameScope(this));
            NameScope.SetNameScope(InspectionInformationControl, NameScope.GetNameScope(this));
            NameScope.SetNameScope(TiltAxisControl, NameScope.GetNameScope(this));
            NameScope.SetNameScope(TiltAxisImageToggleButton, NameScope.GetNameScope(this));

            // Both overlays take PanZoomData through the ImageDisplayControlBase cast, so they pan
            // and zoom together with the displayed image.
            RingControl.PanZoomData = ((ImageDisplayControlBase)ImageDisplayControl).PanZoomData;
            RulerControl.PanZoomData = ((ImageDisplayControlBase)ImageDisplayControl).PanZoomData;
        }
    }
}
