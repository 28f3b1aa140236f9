using System;
using System.Drawing;

using Rendario.AutoStar.Tasks.Basic;

namespace Rendario.AutoStar.Tasks.Apm
{
    // ******************************
    //    ICenterBeamTask
    // ******************************
    #region ICenterBeamTask

    /// <summary>
    /// The Center Beam Image Acquisition Task simplifies controlling the Beam
    /// and acquiring an image for centering the Beam.  It also simplifies 
    /// saving diagnostics and graphics instrumentation "OnAcquisition".
    /// </summary>
    public interface ICenterBeamTask 
        : ITask, Rendario.AutoStar.IPreconditionsChecker, IDisposable
    {
    #region Properties
        /// <summary>
        /// Settings used to acquire the image.
        /// </summary>
        Rendario.AutoStar.Tasks.Basic.CameraAcquisitionSettings 
            CameraAcquisitionSettings { get; set; }
        /// <summary>
        /// Settings used to center the beam.
        /// </summary>
        CenterBeamTaskSettings Settings { get; set; }
        /// <summary>
        /// Settings for saving diagnostics data.
        /// </summary>
        Rendario.AutoStar.DiagnosticDataSettings DiagnosticDataSettings { get; set; }
        /// <summary>
        /// Measurement outputs.
        /// </summary>
        CenterBeamTaskResult Result 
        {
            // Read-only because the task itself produces the measurement outputs.
            get;
        }
    #endregion
    #region Events
        /// <summary>
        /// Event fired when an image is acquired.
        /// </summary>
        event ImageAcquiredEventHandler ImageAcquired;
    #endregion Events
    }
    #endregion ICenterBeamTask
}
