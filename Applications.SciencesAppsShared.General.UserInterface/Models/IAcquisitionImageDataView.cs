using System;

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
    }
}
