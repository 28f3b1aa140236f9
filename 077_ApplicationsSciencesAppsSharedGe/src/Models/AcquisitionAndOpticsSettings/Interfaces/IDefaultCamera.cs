namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models.AcquisitionAndOpticsSettings.Interfaces
{
    /// <summary>
    /// A camera with no settings beyond those every camera has.
    /// </summary>
    public interface IDefaultCamera : ICamera
    {
    }
}
