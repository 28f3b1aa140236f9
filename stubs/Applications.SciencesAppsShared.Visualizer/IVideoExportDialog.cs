// Stand-in for the Visualizer library's video export dialog, as the EPU-D batch setup screen (052) shows it.
namespace Applications.SciencesAppsShared.Visualizer.UserInterfaceWpf.Interfaces
{
    public interface IVideoExportDialog
    {
        /// <summary>Shows the dialog until the user closes it; true when a video was exported.</summary>
        bool? ShowDialog();
    }
}
