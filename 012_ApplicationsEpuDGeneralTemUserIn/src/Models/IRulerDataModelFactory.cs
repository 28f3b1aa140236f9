/*
 * Creates a ruler model from its two edge points, its reciprocal distance and the pixel size.
 */
using System.Windows;
using Applications.SciencesAppsShared.InfrastructureWpf.Models;

namespace Applications.EpuD.GeneralTem.UserInterface.Models
{
    public interface IRulerDataModelFactory
    {
        IRulerDataModel Create(Point leftEdgePosition, Point rightEdgePosition, double distance, double pixelSize);
    }
}
