using System.Windows;

namespace Applications.SciencesAppsShared.InfrastructureWpf.Models
{
    /// <summary>
    /// A circle overlay: center and radius in image coordinates.
    /// </summary>
    public class CircleData
    {
        public CircleData(Point center, double radius)
        {
            Center = center;
            Radius = radius;
        }

        public Point Center { get; }

        public double Radius { get; }
    }
}
