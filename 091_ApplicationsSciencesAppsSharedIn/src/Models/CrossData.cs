using System.Windows;

namespace Applications.SciencesAppsShared.InfrastructureWpf.Models
{
    /// <summary>
    /// A cross overlay: its center and the length of its arms.
    /// </summary>
    public class CrossData
    {
        public CrossData(Point center, double size)
        {
            Center = center;
            Size = size;
        }

        public Point Center { get; }

        public double Size { get; }
    }
}
