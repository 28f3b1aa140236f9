// Stand-in for the Visualizer library's movie player view model interface, as the EPU-D batch setup screen (052) calls it.
using System;
using Applications.SciencesAppsShared.InfrastructureWpf.ViewModels;
using Rendario.SharedObjects;

namespace Applications.SciencesAppsShared.Visualizer.UserInterfaceWpf.Interfaces
{
    public interface IMoviePlayerViewModel
    {
        /// <summary>A frame is shown, with its index.</summary>
        event EventHandler<(MicroscopeImage microscopeImage, int imageIndex)> ImageUpdate;

        event EventHandler LoadingStarted;

        /// <summary>The frames are loaded, with their number.</summary>
        event EventHandler<int> LoadingFinished;

        event EventHandler<bool> IsPlayingChanged;

        IRelayCommand StopCommand { get; }

        /// <summary>The frame (counted from 0) that playback starts from.</summary>
        int StartingIndex { get; set; }
    }
}
