// Stand-in for the Visualizer library's movie player, a renderer that is not rebuilt: it plays nothing, so it never
// shows a frame; stopping it ends a playback that never started.
using System;
using Applications.SciencesAppsShared.InfrastructureWpf.ViewModels;
using Applications.SciencesAppsShared.Visualizer.UserInterfaceWpf.Interfaces;
using Rendario.SharedObjects;

namespace Applications.SciencesAppsShared.Visualizer.UserInterfaceWpf.ViewModels
{
    public class MoviePlayerViewModel : IMoviePlayerViewModel
    {
        public MoviePlayerViewModel()
        {
            StopCommand = new RelayCommand(() => IsPlayingChanged?.Invoke(this, false));
        }

        public event EventHandler<(MicroscopeImage microscopeImage, int imageIndex)> ImageUpdate;

        public event EventHandler LoadingStarted;

        public event EventHandler<int> LoadingFinished;

        public event EventHandler<bool> IsPlayingChanged;

        public IRelayCommand StopCommand { get; }

        public int StartingIndex { get; set; }
    }
}
