/*
 * Builds diffraction ruler data models from two edge points, a distance and a pixel size, each
 * paired with a unit converter.
 */
using System.Windows;
using Applications.EpuD.GeneralTem.UserInterface.Models;
using Applications.SciencesAppsShared.InfrastructureWpf.Models;

namespace Applications.EpuD.GeneralTem.UserInterface.Utilities
{
    public class RulerDataModelFactory : IRulerDataModelFactory
    {
        /// <inheritdoc/>
        public IRulerDataModel Create(Point leftEdgePosition, Point rightEdgePosition, double distance, double pixelSize)
        {
            // Each ruler gets its own new DiffractionUnitConverter; the converter holds no state,
            // so rulers share nothing through it.
            return new DiffractionRulerDataModel(leftEdgePosition, rightEdgePosition, distance, pixelSize, new DiffractionUnitConverter());
        }
    }
}
