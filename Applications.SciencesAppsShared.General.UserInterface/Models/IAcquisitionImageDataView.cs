using System;
using Applications.SciencesAppsShared.InfrastructureWpf.Models;
using Rendario.Applications.Common.Services;
using Rendario.SharedObjects;

namespace Applications.SciencesAppsShared.General.UserInterface.Models
{
    /// <summary>
    /// The images that an acquisition screen shows: the integrated image and the fractions of the last acquisition,
    /// and which of them is on display.
    /// </summary>
    public interface IAcquisitionImageDataView : IDisposable
    {
        /// <summary>
        /// Raised when the image on display or the images held have changed.
        /// </summary>
        event EventHandler ImageUpdated;

        /// <summary>
        /// The integrated image of the last acquisition.
        /// </summary>
        IImageDataModel IntegratedImage { get; }

        /// <summary>
        /// The image on display: the integrated image or one of its fractions.
        /// </summary>
        IImageDataModel DisplayedImage { get; }

        bool CanMoveToPrevious { get; }

        bool CanMoveToNext { get; }

        bool CanLoadIntegratedImage { get; }

        void MoveToPrevious();

        void MoveToNext();

        void LoadIntegratedImage();

        /// <summary>
        /// Drops the images held.
        /// </summary>
        void Reset();

        void SetActive(bool isActive);

        /// <summary>
        /// Holds a newly acquired image, with its fractions when the camera fractionated it, and shows the integrated image.
        /// </summary>
        void SetNewData(MicroscopeImage image, IPreviewMicroscopeImageSet previewImageSet);
    }
}
