/*
 * Captures the screen as a bitmap, and CanCapture tells whether capturing is possible.
 */
using System.Windows.Media.Imaging;

namespace Applications.SciencesAppsShared.InfrastructureWpf.Controls.ImageDisplayControls
{
    public interface IScreenCapture
    {
        BitmapSource CaptureScreen();

        bool CanCapture { get; }
    }
}
