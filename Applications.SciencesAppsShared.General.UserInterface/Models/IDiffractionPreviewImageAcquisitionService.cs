namespace Applications.SciencesAppsShared.General.UserInterface.Models
{
    /// <summary>
    /// Acquires a preview in diffraction.
    /// </summary>
    public interface IDiffractionPreviewImageAcquisitionService : IPreviewImageAcquisitionService
    {
    }
}
