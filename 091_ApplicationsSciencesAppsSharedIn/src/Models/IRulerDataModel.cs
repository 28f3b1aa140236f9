using System.Windows;

namespace Applications.SciencesAppsShared.InfrastructureWpf.Models
{
    /// <summary>
    /// A ruler drawn over an image: its two edges and the distance between them.
    /// </summary>
    public interface IRulerDataModel
    {
        Point LeftEdgePosition { get; }

        Point RightEdgePosition { get; }

        double Distance { get; }
    }
}
