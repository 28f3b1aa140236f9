namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models.PrepareAndCalibrateImageShifts
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using System.Windows;
    using Applications.SciencesAppsShared.General.UserInterface.Constants;
    using Applications.SciencesAppsShared.GeneralTem.Common.Events;
    using Applications.SciencesAppsShared.GeneralTem.Common.Types;
    using Rendario.Drawing;

    /// <summary>
    /// This is an interface for Prepare and Calibrate Image Shifts.
    /// </summary>
    public interface IPrepareAndCalibrateImageShiftsTask
    {
        /// <summary>
        /// Acquisition progress changed event.
        /// </summary>
        event EventHandler<PrepareImageShiftCalibrationAcquisitionEventArgs> AcquisitionInProgressChanged;

        /// <summary>
        /// Occurs when the navigation lock state updated.
        /// </summary>
        event EventHandler<NavigationLockState> NavigationLockUpdated;

        /// <summary>
        /// Should be raised when the instrument controller execution task status has been updated with various events:
        /// 1. Autofunction being executed in terms of the instrument control
        ///    Done - Started - Failed
        /// 2. Autofunction being prepared
        ///    Preparation Completed
        /// </summary>
        event EventHandler ExecutionStatusUpdated;

        /// <summary>
        /// Event occurs when image shift calibration is done.
        /// </summary>
        event EventHandler CalibrationCompleted;

        /// <summary>
        /// Occurs when acquisition without storing calibrations is requested.
        /// </summary>
        event EventHandler AcquireImagesWithoutStoringCalibrations;
        
        /// <summary>
        /// Gets a value indicating whether this instance can stop.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance can stop; otherwise, <c>false</c>.
        /// </value>
        bool CanStop { get; }

        /// <summary>
        /// Gets a value indicating whether this instance can resume.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance can resume; otherwise, <c>false</c>.
        /// </value>
        bool CanResume { get; }

        /// <summary>
        /// Gets a value indicating whether this instance can start.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance can start; otherwise, <c>false</c>.
        /// </value>
        bool CanStart { get; }

        /// <summary>
        /// Gets a value indicating whether [calibration not stored after acquisition].
        /// </summary>
        /// <value>
        /// <c>true</c> if [calibration not stored after acquisition]; otherwise, <c>false</c>.
        /// </value>
        bool CalibrationNotStoredAfterAcquisition { get; }

        /// <summary>
        /// Start acquisition asynchronous.
        /// </summary>
        /// <returns>Task of agent.</returns>
        Task AcquireAllImagesAsync();

        /// <summary>
        /// Gets the image data models created by this task
        /// </summary>
        IReadOnlyList<IPrepareImageShiftCalibrationImageDataModel> ImageDataModelCollection { get; }

        /// <summary>
        /// Asynchronously move stage to point selected on specified image.
        /// </summary>
        /// <param name="locationOnImage">Location clicked on selected image.</param>
        /// <param name="imageType">Type of image clicked on.</param>
        /// <returns>waitable task</returns>
        Task MoveStageAsync(Point locationOnImage, PrepareImageShiftCalibrationImageType imageType);

        /// <summary>
        /// Asynchronously move stage to point selected on specified image then start acquiring asynchronously.
        /// </summary>
        /// <param name="locationOnImage">Location clicked on selected image.</param>
        /// <param name="imageType">Type of image clicked on.</param>
        /// <returns>waitable task</returns>
        Task MoveStageAndAcquireAsync(Point locationOnImage, PrepareImageShiftCalibrationImageType imageType);

        /// <summary>
        /// Resume image shift calibration.
        /// </summary>
        void Resume();

        /// <summary>
        /// Request active acquisition to stop as soon as possible.
        /// </summary>
        void Stop();

        /// <summary>
        /// Inform task to import Atlas if available
        /// </summary>
        void ImportAtlasIfAvailable();

        /// <summary>
        /// Perform Auto Eucentric Autofunction
        /// </summary>
        /// <returns>waitable task</returns>
        Task PerformAutoEucentricAutoFunctionAsync();
        
        /// <summary>
        /// Store Image Shift Calibration data
        /// </summary>
        /// <param name="featurePositionsPerImage">Feature positions per image.</param>
        /// <returns>waitable task</returns>
        Task StoreImageShiftsAsync(IDictionary<PrepareImageShiftCalibrationImageType, PointD> featurePositionsPerImage);

        /// <summary>
        /// Requests indication to user that Reset feature is currently being performed.
        /// </summary>
        /// <returns>Task</returns>
        Task ResetImageShiftCalibrationAsync();
    }
}
