namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models
{
    using System;
    using System.Windows;
    using Applications.SciencesAppsShared.General.UserInterface.Constants;
    using Applications.SciencesAppsShared.General.UserInterface.Models;

    /// <summary>
    /// Base interface for acquisition and optics settings tasks.
    /// </summary>
    public interface IAcquisitionAndOpticSettingsTaskBase
    {
        /// <summary>
        /// Event requesting an update to the navigation lock state
        /// </summary>
        event EventHandler<NavigationLockState> NavigationLockUpdated;

        /// <summary>
        /// Gets the image data view
        /// </summary>
        IAcquisitionImageDataView ImageDataView { get; }

        /// <summary>
        /// Gets whether fractionation is allowed
        /// </summary>
        bool IsFractionationAllowed { get; }

        /// <summary>
        /// Move the stage to the point selected on the imaging
        /// </summary>
        /// <param name="p">Point to move to</param>
        void MoveStageHere(Point p);

        /// <summary>
        /// Move the stage to the point selected on the imaging, and capture an image
        /// </summary>
        /// <param name="p">Point to move to</param>
        void MoveStageHereAndAcquire(Point p);
    
        /// <summary>
        /// Acquire an image asynchronously
        /// </summary>
        void AcquireImageAsync();

        /// <summary>
        /// Set optics
        /// </summary>
        void SetOptics();

        /// <summary>
        /// Get optics
        /// </summary>
        /// <returns>True if optics were able to be acquired, false otherwise</returns>
        bool GetOptics();

        /// <summary>
        /// Export settings
        /// </summary>
        /// <param name="targetPath">Path to save the settings to</param>
        void ExportSettings(string targetPath);

        /// <summary>
        /// Import settings
        /// </summary>
        /// <param name="sourcePath">Path to the settings</param>
        void ImportSettings(string sourcePath);
    }
}
