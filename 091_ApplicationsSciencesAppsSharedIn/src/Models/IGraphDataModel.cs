/*
 * Graph data with change notification and a label: a settable point set, read-only X and Y bounds,
 * a horizontal line value, and Reset and Update methods.
 */
using Applications.SciencesAppsShared.InfrastructureWpf.Events;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;

namespace Applications.SciencesAppsShared.InfrastructureWpf.Models
{
    public interface IGraphDataModel : INotifyPropertyChanged, IDisplayedDataModel
    {
        ICollection<Point> Points { get; set; }

        double MinX { get; }

        double MaxX { get; }

        double MinY { get; }

        double MaxY { get; }

        double HorizontalLine { get; set; }

        void Reset();

        void Update(GraphDataEventArgs eventArgs);
    }
}
