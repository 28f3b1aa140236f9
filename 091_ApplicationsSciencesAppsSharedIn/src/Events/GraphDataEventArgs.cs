using System;
using System.Collections.Generic;
using System.Windows;

namespace Applications.SciencesAppsShared.InfrastructureWpf.Events
{
    /// <summary>
    /// Carries the points of a graph update.
    /// </summary>
    public class GraphDataEventArgs : EventArgs
    {
        public GraphDataEventArgs(ICollection<Point> data)
        {
            Data = data;
        }

        public ICollection<Point> Data { get; }
    }
}
