/*
 * Forwards preview image acquisition to whichever IPreviewImageAcquisitionService was selected
 * last, and logs both the selection and each acquisition request.
 */
using Applications.SciencesAppsShared.General.UserInterface.Models;
using System.Threading.Tasks;
using Rendario.Applications.Common.Logging;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Properties;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models
{
    /// <summary>
    /// Wraps different image acquisition services
    /// </summary>
    public class ImageAcquirer : IAcquireImageFromAcquisitionService
    {
        /// <summary>
        /// Holds the service set by SelectPreviewImageAcquisitionService. It is null until that
        /// method is called, and each later call replaces the earlier service.
        /// </summary>
        private IPreviewImageAcquisitionService previewImageAcquisitionServiceImplementation;
        private static readonly LogMessage Log = new LogMessage(Resources.LogOriginator, typeof(ImageAcquirer));

        /// <summary>
        /// Select image acquisition service image
        /// </summary>
        public void SelectPreviewImageAcquisitionService(IPreviewImageAcquisitionService previewImageAcquisitionServiceImp)
        {
            Log.Developer2.Information(nameof(SelectPreviewImageAcquisitionService), "Select Acquisition service: " + previewImageAcquisitionServiceImp, new object[0]);
            this.previewImageAcquisitionServiceImplementation = previewImageAcquisitionServiceImp;
        }

        /// <summary>
        /// Acquire a preparation preview image
        /// </summary>
        public Task AcquireImageAsync()
        {
            Log.Developer2.Information(nameof(AcquireImageAsync), "Acquire image using Acquisition service " + previewImageAcquisitionServiceImplementation, new object[0]);
            // When no service has been selected, the null-conditional yields null and the caller
            // gets an already completed task, so awaiting it returns at once without acquiring
            // anything.
            return previewImageAcquisitionServiceImplementation?.AcquireImageAsync() ?? Task.CompletedTask;
        }
    }
}
