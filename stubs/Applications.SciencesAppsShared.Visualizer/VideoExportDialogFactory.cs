// Stand-in for the Visualizer library's video export dialog, which is not rebuilt: a dialog that exports nothing and
// closes at once.
using System.Collections.Generic;
using Applications.SciencesAppsShared.Visualizer.UserInterfaceWpf.Interfaces;

namespace Applications.SciencesAppsShared.Visualizer.UserInterfaceWpf.Services
{
    public class VideoExportDialogFactory : IVideoExportDialogFactory
    {
        public IVideoExportDialog Create(string acquisitionName, string imageFolder, uint numberOfFrames, IEnumerable<string> imageFileNames)
        {
            return new VideoExportDialog();
        }

        private sealed class VideoExportDialog : IVideoExportDialog
        {
            public bool? ShowDialog() => false;
        }
    }
}
