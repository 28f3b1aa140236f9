namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models
{
    using System.Threading.Tasks;
    using Applications.SciencesAppsShared.General.UserInterface.Models;

    /// <summary>
    /// Acquires images through a selected preview image acquisition service.
    /// </summary>
    public interface IAcquireImageFromAcquisitionService
    {
        /// <summary>
        /// Selects the preview image acquisition service to use.
        /// </summary>
        /// <param name="previewImageAcquisitionServiceImp">The preview image acquisition service.</param>
        void SelectPreviewImageAcquisitionService(IPreviewImageAcquisitionService previewImageAcquisitionServiceImp);

        /// <summary>
        /// Acquires an image asynchronously.
        /// </summary>
        /// <returns>The acquisition task.</returns>
        Task AcquireImageAsync();
    }
}
