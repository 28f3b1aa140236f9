using System.Windows.Controls;

namespace Applications.SciencesAppsShared.InfrastructureWpf.Controls.ImageDisplayControls
{
    /// <summary>
    /// An image display: the pan and zoom state that the layers drawn over it follow.
    /// </summary>
    public class ImageDisplayControlBase : ContentControl
    {
        public PanZoomData PanZoomData { get; } = new PanZoomData();
    }
}
