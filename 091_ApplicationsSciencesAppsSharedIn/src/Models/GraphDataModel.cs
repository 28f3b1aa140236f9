/*
 * Holds a labelled point list for a graph, a horizontal line value, and min and max X and Y
 * computed from the points each time they are read. Replacing Points, directly or through Reset
 * and Update, raises change notices for the list and all four bounds, since they derive from it.
 * Label and HorizontalLine notify through the SetProperty helper.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using Applications.SciencesAppsShared.InfrastructureWpf.Events;
using Applications.SciencesAppsShared.InfrastructureWpf.Utils;

namespace Applications.SciencesAppsShared.InfrastructureWpf.Models
{
    /// <summary>
    /// A labelled graph of points that a screen shows; its range is that of its points (zero when it has none).
    /// </summary>
    public class GraphDataModel : IGraphDataModel
    {
        private ICollection<Point> _points = new List<Point>();
        private string _label;
        private double _horizontalLine;

        public event PropertyChangedEventHandler PropertyChanged;

        public string Label
        {
            get => _label;
            set => this.SetProperty(PropertyChanged, ref _label, value, nameof(Label));
        }

        public ICollection<Point> Points
        {
            get => _points;
            set
            {
                // A null list becomes an empty one, so Update with null args or null data clears
                // the graph and the bounds read 0 instead of Min throwing on an empty sequence.
                _points = value ?? new List<Point>();
                foreach (var name in new[] { nameof(Points), nameof(MinX), nameof(MaxX), nameof(MinY), nameof(MaxY) })
                {
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
                }
            }
        }

        /// <summary>
        /// Each bound scans all points on every read; for example, the points (1,5) and (3,2) give
        /// MinX 1, MaxX 3, MinY 2 and MaxY 5.
        /// </summary>
        public double MinX => _points.Count == 0 ? 0 : _points.Min(p => p.X);

        public double MaxX => _points.Count == 0 ? 0 : _points.Max(p => p.X);

        public double MinY => _points.Count == 0 ? 0 : _points.Min(p => p.Y);

        public double MaxY => _points.Count == 0 ? 0 : _points.Max(p => p.Y);

        public double HorizontalLine
        {
            get => _horizontalLine;
            set => this.SetProperty(PropertyChanged, ref _horizontalLine, value, nameof(HorizontalLine));
        }

        public void Reset()
        {
            Points = new List<Point>();
        }

        public void Update(GraphDataEventArgs eventArgs)
        {
            // ToList copies the incoming points, so later changes to the caller's collection do
            // not reach the graph.
            Points = eventArgs?.Data?.ToList();
        }
    }
}
