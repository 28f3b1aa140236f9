using System.ComponentModel;
using System.Windows;

namespace Applications.SciencesAppsShared.InfrastructureWpf.Controls.ImageDisplayControls
{
    /// <summary>
    /// How an image display shows its image: the zoom factor and the pan offset (display pixels). Overlays that
    /// share it stay aligned with the image.
    /// </summary>
    public class PanZoomData : INotifyPropertyChanged
    {
        private double _zoom = 1;
        private Vector _offset;

        public event PropertyChangedEventHandler PropertyChanged;

        public double Zoom
        {
            get => _zoom;
            set
            {
                _zoom = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Zoom)));
            }
        }

        public Vector Offset
        {
            get => _offset;
            set
            {
                _offset = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Offset)));
            }
        }
    }
}
