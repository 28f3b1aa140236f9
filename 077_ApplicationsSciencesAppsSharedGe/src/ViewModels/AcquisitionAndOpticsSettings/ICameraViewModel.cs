using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models.AcquisitionAndOpticsSettings.Interfaces;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels.AcquisitionAndOpticsSettings
{
    /// <summary>
    /// The view model of a camera model, named after its camera.
    /// </summary>
    public interface ICameraViewModel<out T> where T : ICamera
    {
        string CameraName { get; }
    }
}
