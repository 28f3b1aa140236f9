namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Factories
{
    using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models.AcquisitionAndOpticsSettings.Interfaces;
    using Rendario.Applications.Common.Omp.Interface;

    /// <summary>
    /// This is an interface for Camera Model Factory
    /// </summary>
    public interface ICameraModelFactory
    {
        /// <summary>
        /// Creates the camera model.
        /// </summary>
        /// <param name="cameraDetector">The camera detector.</param>
        /// <returns>An object of ICamera</returns>
        ICamera CreateCameraModel(ICameraDetector cameraDetector);
    }
}
