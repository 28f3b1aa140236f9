namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Factories
{
    using System.Threading;
    using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models.AcquisitionAndOpticsSettings.Interfaces;
    using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels.AcquisitionAndOpticsSettings;

    /// <summary>
    /// This is an interface for Camera View Model Factory
    /// </summary>
    public interface ICameraViewModelFactory
    {
        /// <summary>
        /// Creates the camera model.
        /// </summary>
        /// <param name="synchronizationContext">The synchronization context.</param>
        /// <param name="cameraModel">The camera model.</param>
        /// <returns>An object of ICameraViewModel</returns>
        ICameraViewModel<ICamera> CreateCameraViewModel(SynchronizationContext synchronizationContext, ICamera cameraModel);
    }
}
