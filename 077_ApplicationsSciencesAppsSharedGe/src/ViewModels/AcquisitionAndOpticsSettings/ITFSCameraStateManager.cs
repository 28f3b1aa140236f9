namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels.AcquisitionAndOpticsSettings
{
    /// <summary>
    /// Tells which options of a fractionating camera the configured camera option enables.
    /// </summary>
    public interface ITFSCameraStateManager
    {
        ZENVETOCameraState GetNewState();
    }
}
