using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models.AcquisitionAndOpticsSettings.Interfaces;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Services
{
    /// <summary>
    /// The cameras of the instrument that the program may use, as camera models.
    /// </summary>
    public interface ICameraService
    {
        ICamera GetCamera(string cameraName);

        ICamera[] GetAvailableCameras();

        string[] GetCalibratedCamerasForCurrentPreset();
    }
}
