namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models
{
    using System;
    using System.Threading.Tasks;
    using Applications.SciencesAppsShared.General.UserInterface.Constants;
    using Applications.SciencesAppsShared.General.UserInterface.Models;

    /// <summary>
    /// Acquire live image from preview camera or in-situ camera servers.
    /// </summary>
    public interface IAcquireImageFromSelectedSource : IDisposable
    {
        /// <summary>
        /// Sent when an image is acquired
        /// </summary>
        event EventHandler<ImageAcquiredEventArgs> ImageAcquired;

        /// <summary>
        /// Sent when the acqusition status changes, for example when the acquisition is paused.
        /// </summary>
        event EventHandler<ImageAcquisitionStatus> ImageAcquisitionStatusChanged;

        /// <summary>
        /// Configure settings used for the preview acquisition.
        /// </summary>
        /// <param name="selection">The image source selection.</param>
        void SwitchImageSource(ImageSourceServiceSelectionEnum selection);

        /// <summary>
        /// Acquire an image using the prevous selected source.
        /// </summary>
        /// <returns>The acquisition task.</returns>
        Task AcquireImageAsync();
    }
}
