namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models.AcquisitionAndOpticsSettings.Interfaces
{
    using Rendario.Applications.Common.Omp.Interface;

    /// <summary>
    /// Common properties and methods for Falcon EC camera model
    /// </summary>
    public interface IFalconECCamera : ITFSFractionatingCamera
    {
        /// <summary>
        /// Gets Falcon EC CameraDetector
        /// </summary>
        IFalconECCameraDetector FalconECCameraDetector { get; }
    }
}
