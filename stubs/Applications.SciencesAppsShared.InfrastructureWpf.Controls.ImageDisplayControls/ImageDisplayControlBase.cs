// Stand-in for the image display control, a renderer that is not rebuilt: a plain content control, which shows its
// content as it is, with the pan and zoom state that the layers drawn over it follow.
using System.Windows.Controls;

namespace Applications.SciencesAppsShared.InfrastructureWpf.Controls.ImageDisplayControls
{
    public class ImageDisplayControlBase : ContentControl
    {
        public PanZoomData PanZoomData { get; } = new PanZoomData();
    }
}
