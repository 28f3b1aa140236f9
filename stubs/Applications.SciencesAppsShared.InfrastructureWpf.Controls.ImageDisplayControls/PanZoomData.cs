// Stand-in for the image display's pan and zoom state, which the display shares with the layers drawn over it. The
// renderer is not rebuilt: the display it stands in for neither pans nor zooms.
namespace Applications.SciencesAppsShared.InfrastructureWpf.Controls.ImageDisplayControls
{
    public class PanZoomData
    {
    }
}
