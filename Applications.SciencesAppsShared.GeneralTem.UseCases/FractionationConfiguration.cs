using System.Collections.Generic;
using Rendario.Applications.Common.Omp.Interface;

namespace Applications.SciencesAppsShared.GeneralTem.UseCases
{
    /// <summary>
    /// The dose settings of the fractionating cameras as the application hands them in: the dose per pixel of one
    /// fraction, and the dose ranges of each camera by its name.
    /// </summary>
    public class FractionationConfiguration : IFractionationConfiguration
    {
        private readonly IDictionary<string, FractionationCameraConfiguration> cameraConfigurations;

        public FractionationConfiguration(double optimalDosePerFraction, IDictionary<string, FractionationCameraConfiguration> cameraConfigurations)
        {
            OptimalDosePerFraction = optimalDosePerFraction;
            this.cameraConfigurations = cameraConfigurations;
        }

        public double OptimalDosePerFraction { get; }

        public FractionationCameraConfiguration GetCameraConfiguration(ICameraDetector cameraDetector)
        {
            return cameraConfigurations.TryGetValue(cameraDetector.Name, out var configuration) ? configuration : null;
        }
    }
}
