namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models
{
    using System;
    using System.ComponentModel;
    using System.Threading.Tasks;
    using System.Windows;
    using Applications.SciencesAppsShared.InfrastructureWpf.Interactivity;
    using Applications.SciencesAppsShared.InfrastructureWpf.Models;

    /// <summary>
    /// Calibrate I0 task
    /// </summary>
    public interface ICalibrateI0Task : INotifyPropertyChanged
    {
        /// <summary>
        /// Info event
        /// </summary>
        event EventHandler<ConfirmationWithMessageEventArgs> InfoEvent;

        /// <summary>
        /// Gets or sets the i0 preset.
        /// </summary>
        /// <value>
        /// The i0 preset.
        /// </value>
        string SelectedI0Preset { get; set; }

        /// <summary>
        /// Gets a value whether the acquire command can be done.
        /// </summary>
        bool CanAcquire { get; }

        /// <summary>
        /// Gets a value whether the calibrate command can be done.
        /// </summary>
        bool CanCalibrate { get; }

        /// <summary>
        /// Gets a value whether the delete all command can be done.
        /// </summary>
        bool CanDeleteAll { get; }

        /// <summary>
        /// Gets a value whether the get stage command can be done.
        /// </summary>
        bool CanGetStage { get; }

        /// <summary>
        /// Gets a value whether the stop command can be done.
        /// </summary>
        bool CanStop { get; }


        /// <summary>
        /// Gets or sets the status text seen at the bottom of the control.
        /// </summary>
        string Status { get; set; }

        /// <summary>
        /// Gets or sets the circle diameter.
        /// </summary>
        double? CircleDiameter { get; set; }

        /// <summary>
        /// Gets the image data.
        /// </summary>
        IImageDataModel ImageData { get; }

        /// <summary>
        /// Gets the stage position data.
        /// </summary>
        IStagePositionDataModel StagePosition { get; }

        /// <summary>
        /// Acquires the image asynchronously.
        /// </summary>
        Task AcquireImageAsync();

        /// <summary>
        /// Uses the current position for the purpose of I0 Calibration.
        /// </summary>
        void UseCurrentPosition();

        /// <summary>
        /// Deletes all measurements.
        /// </summary>
        void DeleteAllMeasurements();

        /// <summary>
        /// Measure I0 calibration current.
        /// </summary>
        void MeasureCurrent();

        /// <summary>
        /// Fully Calibrates I0.
        /// </summary>
        void MeasureAll();

        /// <summary>
        /// Calibrates the i0 stop.
        /// </summary>
        void CalibrateI0Stop();

        /// <summary>
        /// Moves the stage to the point selected on the imaging.
        /// </summary>
        /// <param name="p">The point on the image.</param>
        void MoveStageHere(Point p);

        /// <summary>
        /// Updates the I0 calibration status text.
        /// </summary>
        void UpdateI0CalStatusText();
    }
}
