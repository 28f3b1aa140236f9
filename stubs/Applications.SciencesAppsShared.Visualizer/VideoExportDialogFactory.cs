// Stand-in for the Visualizer library's video export dialog, which is not rebuilt: a plain window named after the acquisition,
// which exports nothing.
using System.Collections.Generic;
using System.Windows;
using Applications.SciencesAppsShared.Visualizer.UserInterfaceWpf.Interfaces;

namespace Applications.SciencesAppsShared.Visualizer.UserInterfaceWpf.Services
{
    public class VideoExportDialogFactory : IVideoExportDialogFactory
    {
        public Window Create(string acquisitionName, string imageFolder, uint numberOfFrames, IEnumerable<string> imageFileNames)
        {
            return new Window { Title = acquisitionName, Content = $"{numberOfFrames} frames in {imageFolder}" };
        }
    }
}
