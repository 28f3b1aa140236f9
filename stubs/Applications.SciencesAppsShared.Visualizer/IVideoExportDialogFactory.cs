// Stand-in for the Visualizer library's video export dialog factory interface, as the EPU-D batch setup screen (052) calls it.
using System.Collections.Generic;

namespace Applications.SciencesAppsShared.Visualizer.UserInterfaceWpf.Interfaces
{
    public interface IVideoExportDialogFactory
    {
        /// <summary>The dialog that exports the frames of an acquisition in its folder as a video.</summary>
        IVideoExportDialog Create(string acquisitionName, string imageFolder, uint numberOfFrames, IEnumerable<string> imageFileNames);
    }
}
