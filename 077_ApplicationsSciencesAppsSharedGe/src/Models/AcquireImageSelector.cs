/*
 * Wraps three preview-image acquisition services behind a single source whose target can be
 * switched. The constructor subscribes to the ImageAcquired and ImageAcquisitionStatusChanged
 * events of all three services and re-raises them with this object as sender, so listeners need
 * only one subscription. SwitchImageSource hands one of the services to an internal ImageAcquirer,
 * and AcquireImageAsync delegates to that acquirer, so a source should be selected before
 * acquiring. Dispose detaches the event handlers from all three services.
 */
using System;
using System.Threading.Tasks;
using Applications.SciencesAppsShared.General.UserInterface.Constants;
using Applications.SciencesAppsShared.General.UserInterface.Models;
using Rendario.Applications.Common.Types;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models
{
    /// <summary>
    /// This class that has three IPreviewImageAcquisitionService services internally that acquire an image when
    /// AcquireImageAsync is called. The service that is used depends on the selected source that is
    /// set by SwitchImageSource.
    /// </summary>
    public sealed class AcquireImageSelector : IAcquireImageFromSelectedSource, IDisposable
    {
        private readonly IPreviewImageAcquisitionService fractionationImageAcquisitionService;
        private readonly IPreviewImageAcquisitionService imageAcquisitionService;
        private readonly IPreviewImageAcquisitionService diffractionImageAcquisitionService;
        /// <summary>
        /// Holds whichever service SwitchImageSource last chose; AcquireImageAsync acts through it,
        /// so the selection lives here rather than in a field of this class.
        /// </summary>
        private readonly IAcquireImageFromAcquisitionService imageAcquisitionSelector = new ImageAcquirer();

        private bool isDisposed;

        public event EventHandler<ImageAcquiredEventArgs> ImageAcquired;
        public event EventHandler<ImageAcquisitionStatus> ImageAcquisitionStatusChanged;

        /// <summary>
        /// Client can create the object using service that include IFractionatingPreviewImageAcquisitionService,
        /// IPreviewImageAcquisitionService and IDiffractionPreviewImageAcquisitionService
        /// </summary>
        /// <param name="fractionationImageAcquisition"></param>
        /// <param name="imageAcquisition"></param>
        /// <param name="diffractionImageAcquisition"></param>
        public AcquireImageSelector(IFractionatingPreviewImageAcquisitionService fractionationImageAcquisition,
            IPreviewImageAcquisitionService imageAcquisition,
            IDiffractionPreviewImageAcquisitionService diffractionImageAcquisition
        )
        {
            Guard.ArgumentNotNull(fractionationImageAcquisition, nameof(fractionationImageAcquisition));
            Guard.ArgumentNotNull(imageAcquisition, nameof(imageAcquisition));
            Guard.ArgumentNotNull(diffractionImageAcquisition, nameof(diffractionImageAcquisition));

            fractionationImageAcquisitionService = fractionationImageAcquisition;
            imageAcquisitionService = imageAcquisition;
            diffractionImageAcquisitionService = diffractionImageAcquisition;

            // Handlers are attached to every service, not only the selected one, so events raised
            // by an unselected service are forwarded as well.
            imageAcquisitionService.ImageAcquired += OnImageAcquired;
            fractionationImageAcquisitionService.ImageAcquired += OnImageAcquired;
            diffractionImageAcquisitionService.ImageAcquired += OnImageAcquired;

            imageAcquisitionService.ImageAcquisitionStatusChanged += OnImageAcquisitionStatusChanged;
            fractionationImageAcquisitionService.ImageAcquisitionStatusChanged += OnImageAcquisitionStatusChanged;
            diffractionImageAcquisitionService.ImageAcquisitionStatusChanged += OnImageAcquisitionStatusChanged;
        }

        /// <summary>
        /// The finalizer only reaches Dispose(false), which marks the object disposed without
        /// touching the services; handlers are removed only by an explicit Dispose call.
        /// </summary>
        ~AcquireImageSelector()
        { 
            Dispose(false);
        }

        /// <inheritdoc />
        public void SwitchImageSource(ImageSourceServiceSelectionEnum selection)
        {
            switch (selection)
            {
                case ImageSourceServiceSelectionEnum.FractionationImageAcquisitionService:
                    imageAcquisitionSelector.SelectPreviewImageAcquisitionService(fractionationImageAcquisitionService);
                    break;
                case ImageSourceServiceSelectionEnum.ImageAcquisitionService:
                    imageAcquisitionSelector.SelectPreviewImageAcquisitionService(imageAcquisitionService);
                    break;
                case ImageSourceServiceSelectionEnum.DiffractionImageAcquisitionService:
                    imageAcquisitionSelector.SelectPreviewImageAcquisitionService(diffractionImageAcquisitionService);
                    break;
                default:
                    // Any enum value other than the three listed cases passes null, which clears
                    // the selection instead of keeping the previous service.
                    imageAcquisitionSelector.SelectPreviewImageAcquisitionService(null);
                    break;
            }
        }

        /// <inheritdoc />
        public Task AcquireImageAsync()
        {
            return imageAcquisitionSelector.AcquireImageAsync();
        }

        private void OnImageAcquired(object sender, ImageAcquiredEventArgs e)
        {
            // Re-raises with this as sender, so subscribers see the selector and not the inner
            // service that produced the image.
            ImageAcquired?.Invoke(this, e);
        }

        private void OnImageAcquisitionStatusChanged(object sender, ImageAcquisitionStatus e)
        {
            ImageAcquisitionStatusChanged?.Invoke(this, e);
        }

        public void Dispose()
        {
            Dispose(true);
            // Suppressing finalization is possible here because the handlers are already detached
            // and no further cleanup remains.
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            // Makes repeated Dispose calls harmless; without it the handlers would be removed a
            // second time.
            if (isDisposed) return;

            // Other objects are touched only on explicit disposal, because during finalization the
            // services may already be unreachable or finalized.
            if (disposing)
            {
                imageAcquisitionService.ImageAcquired -= OnImageAcquired;
                fractionationImageAcquisitionService.ImageAcquired -= OnImageAcquired;
                diffractionImageAcquisitionService.ImageAcquired -= OnImageAcquired;

                imageAcquisitionService.ImageAcquisitionStatusChanged -= OnImageAcquisitionStatusChanged;
                fractionationImageAcquisitionService.ImageAcquisitionStatusChanged -= OnImageAcquisitionStatusChanged;
                diffractionImageAcquisitionService.ImageAcquisitionStatusChanged -= OnImageAcquisitionStatusChanged;
            }

            isDisposed = true;
        }
    }
}
