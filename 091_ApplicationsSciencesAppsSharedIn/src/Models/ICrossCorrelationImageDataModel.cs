using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;

namespace Applications.SciencesAppsShared.InfrastructureWpf.Models
{
    /// <summary>
    /// Adds calibration overlay geometry to the plain image model.
    /// </summary>
    public interface ICrossCorrelationImageDataModel : IImageDataModel
    {
        /// <summary>
        /// Keys come from the ImageGraphicsData constants.
        /// </summary>
        IDictionary<string, Point> ImageGraphicData { get; set; }

        /// <summary>
        /// Observable so overlay arrows redraw when they are added or removed.
        /// </summary>
        ObservableCollection<ArrowData> CalibrationArrowDataCollection { get; }

        CircleData PrimaryCircle { get; }

        CircleData SecondaryCircle { get; }

        CrossData CrossData { get; }

        double LineWidth { get; }

        double CircleDiameter { get; }

        /// <summary>
        /// Whether the image shows a fit rather than a correlation; a fit gets no correlation overlay.
        /// </summary>
        bool IsFitImage { get; set; }
    }
}
