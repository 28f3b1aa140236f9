// Stand-in for a layer drawn over the image display (the diffraction rings, the ruler), a renderer that is not rebuilt:
// a plain content control that follows the pan and zoom of the display it is laid over.
using System.Windows.Controls;

namespace Applications.SciencesAppsShared.InfrastructureWpf.Controls.ImageDisplayControls
{
    public class ImageOverlayControl : ContentControl
    {
        public PanZoomData PanZoomData { get; set; }
    }
}
