using Rendario.Applications.Common.Omp.Interface;

namespace Applications.SciencesAppsShared.GeneralTem.UseCases
{
    /// <summary>
    /// The dose settings of the fractionating cameras.
    /// </summary>
    public interface IFractionationConfiguration
    {
        /// <summary>
        /// The dose per pixel that one fraction should receive.
        /// </summary>
        double OptimalDosePerFraction { get; }

        /// <summary>
        /// The dose ranges of the camera; null for a camera that does not fractionate.
        /// </summary>
        FractionationCameraConfiguration GetCameraConfiguration(ICameraDetector cameraDetector);
    }
}
