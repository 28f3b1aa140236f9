namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models
{
    using System;
    using System.ComponentModel;
    using Applications.SciencesAppsShared.InfrastructureWpf.Models;

    /// <summary>
    /// Interface for Activate Phaseplate
    /// </summary>
    public interface IActivatePhasePlateTask : INotifyPropertyChanged
    {
        /// <summary>
        /// State Changed Event.
        /// </summary>
        event EventHandler<EventArgs> StateChanged;

        /// <summary>
        /// Image captured FFT Picture for before condition.
        /// </summary>
        IImageDataModel ImageBefore { get; }

        /// <summary>
        /// Image captured FFT Picture for after condition.
        /// </summary>
        IImageDataModel ImageAfter { get; }

        /// <summary>
        /// Image after condition.
        /// </summary>
        IImageDataModel ImageFftCompare { get; }

        /// <summary>
        /// Activates the phase plate on the microscope.
        /// </summary>
        void Start();

        /// <summary>
        /// Gets a value indicating whether [Activates the phase plate].
        /// </summary>
        /// <value>
        /// <c>true</c> if [can start]; otherwise, <c>false</c>.
        /// </value>
        bool CanStart { get; }

        /// <summary>
        /// Stops Phaseplate activation.
        /// </summary>
        void Stop();

        /// <summary>
        /// Gets a value indicating whether this instance can stop.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance can stop; otherwise, <c>false</c>.
        /// </value>
        bool CanStop { get; }

        /// <summary>
        /// Moves to next position.
        /// </summary>
        void MoveToNextPositionStart();

        /// <summary>
        /// Gets a value indicating whether this instance can move to next position.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance can move to next position; otherwise, <c>false</c>.
        /// </value>
        bool CanMoveToNextPositionStart { get; }

        /// <summary>
        /// Gets or sets the activation time.
        /// </summary>
        /// <value>
        /// The activation time.
        /// </value>
        int? ActivationTime { get; set; }

        /// <summary>
        /// Gets the phase plate is available or not.
        /// </summary>
        bool IsPhasePlateAvailable { get; }

        /// <summary>
        /// Gets the phase plate  accelerate is available or not.
        /// </summary>
        bool IsPhasePlateAccelerateAvailable { get; }

        /// <summary>
        /// Gets or sets the phase plate accelerate is enabled or not.
        /// </summary>
        bool PhasePlateAccelerateEnabled { get; set; }

        /// <summary>
        /// Gets the phase plate accelerate factor.
        /// </summary>
        int? PhasePlateAccelerateFactor { get; }

        /// <summary>
        /// Instruct the task to do operations for when it has been entered.
        /// </summary>
        void OnEnter();

        /// <summary>
        /// Instruct the task to do operations for when it has been exited.
        /// </summary>
        void OnExit();
    }
}
