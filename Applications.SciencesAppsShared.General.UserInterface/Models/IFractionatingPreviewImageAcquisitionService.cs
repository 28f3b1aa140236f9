namespace Applications.SciencesAppsShared.General.UserInterface.Models
{
    /// <summary>
    /// Acquires a preview with a fractionating camera, its intermediate images with it.
    /// </summary>
    public interface IFractionatingPreviewImageAcquisitionService : IPreviewImageAcquisitionService
    {
    }
}
