using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;

namespace Applications.SciencesAppsShared.InfrastructureWpf.Models
{
    /// <summary>
    /// A cross-correlation image with the points found on it (by name); the display draws the calibration arrows,
    /// circles and cross that are set on it, and the line width and circle size it draws them with.
    /// </summary>
    public class CrossCorrelationImageDataModel : ImageDataModel, ICrossCorrelationImageDataModel
    {
        private IDictionary<string, Point> _imageGraphicData = new Dictionary<string, Point>();

        public IDictionary<string, Point> ImageGraphicData
        {
            get => _imageGraphicData;
            set
            {
                _imageGraphicData = value;
                OnPropertyChanged(nameof(ImageGraphicData));
            }
        }

        public ObservableCollection<ArrowData> CalibrationArrowDataCollection { get; } = new ObservableCollection<ArrowData>();

        public CircleData PrimaryCircle { get; set; }

        public CircleData SecondaryCircle { get; set; }

        public CrossData CrossData { get; set; }

        public double LineWidth { get; set; } = 1;

        public double CircleDiameter { get; set; } = 10;

        public bool IsFitImage { get; set; }

        public override void Reset()
        {
            base.Reset();
            ImageGraphicData = new Dictionary<string, Point>();
            CalibrationArrowDataCollection.Clear();
        }
    }
}
