namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models.OptimizedPosition.Interfaces
{
    using System;
    using Applications.SciencesAppsShared.InfrastructureWpf.Models;

    /// <summary>
    /// Interface for Optimized Position model
    /// </summary>
    public interface IOptimizedPositionTask : IDisposable
    {
        /// <summary>
        /// State Changed Event.
        /// </summary>
        event EventHandler<EventArgs> StateChanged;

        /// <summary>
        /// UpdatedOptimizedPosition event
        /// </summary>
        event EventHandler<double> UpdatedOptimizedPosition;

        /// <summary>
        /// Used when the instrument lock state changes
        /// </summary>
        event EventHandler<bool> InstrumentLockStateChanged;

        /// <summary>
        /// Gets a value indicating whether this instance can start.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance can start; otherwise, <c>false</c>.
        /// </value>
        bool CanStart { get; }

        /// <summary>
        /// Gets a value indicating whether this instance can stop.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance can stop; otherwise, <c>false</c>.
        /// </value>
        bool CanStop { get; }

        /// <summary>
        /// Starts this instance.
        /// </summary>
        void Start();

        /// <summary>
        /// Stops this instance.
        /// </summary>
        void Stop();

        /// <summary>
        /// Applies the configured optimized position.
        /// </summary>
        void ApplyOptimizedPositionConfigFile();

        /// <summary>
        /// Reads the optimized position.
        /// </summary>
        /// <returns>Read optimized position</returns>
        double ReadOptimizedPositionFromConfigFile();

        /// <summary>
        /// Left image
        /// </summary>
        IImageDataModel LeftImage { get; }

        /// <summary>
        /// Middle image
        /// </summary>
        IImageDataModel MiddleImage { get; }

        /// <summary>
        /// Right image
        /// </summary>
        ICrossCorrelationImageDataModel RightImage { get; }

        /// <summary>
        /// Optimized position graph model
        /// </summary>
        IGraphDataModel Graph { get; }

        /// <summary>
        /// Gets or sets the new optimized position in micrometers.
        /// </summary>
        double NewOptimizedPositionInMicroMeters { get; set; }

        /// <summary>
        /// Gets or sets the current optimized position in micrometers.
        /// </summary>
        double CurrentOptimizedPositionInMicroMeters { get; set; }
    }
}
