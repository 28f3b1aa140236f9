using System.Windows;

namespace Applications.SciencesAppsShared.InfrastructureWpf.Models
{
    /// <summary>
    /// An arrow overlay from one image point to another.
    /// </summary>
    public class ArrowData
    {
        public ArrowData(Point start, Point end)
        {
            Start = start;
            End = end;
        }

        public Point Start { get; }

        public Point End { get; }
    }
}
