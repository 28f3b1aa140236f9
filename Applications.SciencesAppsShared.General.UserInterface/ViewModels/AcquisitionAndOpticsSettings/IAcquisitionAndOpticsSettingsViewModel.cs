namespace Applications.SciencesAppsShared.General.UserInterface.ViewModels.AcquisitionAndOpticsSettings
{
    /// <summary>
    /// The view model of the acquisition and optics settings task, as its views take it.
    /// </summary>
    public interface IAcquisitionAndOpticsSettingsViewModel
    {
    }
}
