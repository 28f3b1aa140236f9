namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models
{
    using System;
    using System.ComponentModel;
    using System.Windows;
    using Applications.SciencesAppsShared.InfrastructureWpf.Models;

    /// <summary>
    /// Interface of calibrate image shift interface
    /// </summary>
    public interface ICalibrateImageShiftsTask : INotifyPropertyChanged
    {
        /// <summary>
        /// State changed event.
        /// </summary>
        event EventHandler<EventArgs> StateChanged;

        /// <summary>
        /// Gets the image at low mag of image shift calibration. 
        /// </summary>
        IImageDataModel LmImage { get; }

        /// <summary>
        /// Gets the image at high mag of image shift calibration. 
        /// </summary>
        IImageDataModel HmImage { get; }

        /// <summary>
        /// Gets or sets the coordinates in the high magnification image where the user has clicked on.
        /// </summary>
        Point? HmPoint { get; set; }

        /// <summary>
        /// Gets or sets the coordinates in the low magnification image where the user has clicked on.
        /// </summary>
        Point? LmPoint { get; set; }

        /// <summary>
        /// Gets a value whether the start command can be done.
        /// </summary>
        bool CanStart { get; }

        /// <summary>
        /// Gets a value whether the stop command can be done.
        /// </summary>
        bool CanStop { get; }

        /// <summary>
        /// Gets a value whether the proceed command can be done.
        /// </summary>
        bool CanProceed { get; }

        /// <summary>
        /// Gets a value whether the reset command can be done.
        /// </summary>
        bool CanReset { get; }

        /// <summary>
        /// Gets a value whether the re-acquire command can be done.
        /// </summary>
        bool CanReAcquire { get; }

        /// <summary>
        /// Deletes the image shift calibration
        /// </summary>
        void CalibrateImageShiftDeleteCal();
        
        /// <summary>
        /// Start image shift calibration
        /// </summary>
        void CalibrateImageShiftStart();

        /// <summary>
        /// Stop image shift calibration
        /// </summary>
        void CalibrateImageShiftStop();

        /// <summary>
        /// Press OK/Proceed button on image shift calibration.
        /// </summary>
        void CalibrateImageShiftAccept();

        /// <summary>
        /// Re-acquire image shift calibration
        /// </summary>
        void ReAcquire();

        /// <summary>
        /// Reset image shift calibration.
        /// </summary>
        void Reset();
    }
}
