namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models.AcquisitionAndOpticsSettings.Interfaces
{
    using Rendario.Applications.Common.Omp.Interface;
    using Rendario.Applications.Common.Omp.Interface.Interface;

    /// <summary>
    /// Common properties and methods for Ceta F camera model
    /// </summary>
    public interface ICetaFCamera : ITFSFractionatingCamera
    {
        /// <summary>
        /// Gets Ceta CameraDetector
        /// </summary>
        ICetaFCameraDetector CetaFCameraDetector { get; }
    }
}
