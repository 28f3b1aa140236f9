namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models.AcquisitionAndOpticsSettings.Interfaces
{
    using System;
    using System.Threading.Tasks;
    using System.Windows;
    using Applications.SciencesAppsShared.General.UserInterface.Constants;
    using Applications.SciencesAppsShared.General.UserInterface.Models;

    /// <summary>
    /// This is an interface for Acquisition And Optics Settings.
    /// </summary>
    public interface IAcquisitionsAndOpticsSettingsTask
    {
        /// <summary>
        /// Event requesting an update to the navigation lock state
        /// </summary>
        event EventHandler<NavigationLockState> NavigationLockUpdated;

        /// <summary>
        /// Occurs when the instrument lock state has changed
        /// </summary>
        event EventHandler<bool> InstrumentLockStateChanged;

        /// <summary>
        /// Occurs when the acqusiitons state has changed
        /// </summary>
        event EventHandler<bool> AcquisitionInProgressChanged;

        /// <summary>
        /// Gets the image data view.
        /// </summary>
        IAcquisitionImageDataView ImageDataView { get; }

        /// <summary>
        /// Acquires the preview image asynchronously.
        /// </summary>
        /// <param name="camera">The camera.</param>
        Task AcquirePreviewImageAsync(ICamera camera);

        /// <summary>
        /// Moves the stage to the point selected on the imaging.
        /// </summary>
        /// <param name="p">The point.</param>
        void MoveStageHere(Point p);

        /// <summary>
        /// Moves the stage to the point selected on the imaging and captures a new image.
        /// </summary>
        /// <param name="p">The point.</param>
        /// <param name="camera">The camera.</param>
        void MoveStageHereAndAcquire(Point p, ICamera camera);
    }
}
