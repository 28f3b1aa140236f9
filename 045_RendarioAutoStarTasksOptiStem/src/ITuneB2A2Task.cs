using Rendario.AutoStar;
using Rendario.AutoStar.Tasks;
using Rendario.Imaging;
using System.Runtime.InteropServices;

namespace Rendario.AutoStar.Tasks.OptiStem
{
    /// <summary>
    /// This interface provides the functions to 
    /// automatically adjust the stigmator (astigmatism aberration control) values in order to optimize the resolution.
    /// </summary>
    public interface ITuneB2A2Task : ITask, System.IDisposable
    {
        #region Properties

        /// <summary>
        /// Gets or sets the settings.
        /// </summary>
        /// <exception cref="ArgumentOutOfRangeExceptionEx">TuneB2A2TaskSettings.DwellTime is out of range.</exception>
        /// <exception cref="ArgumentOutOfRangeExceptionEx">TuneB2A2TaskSettings.MaxNumberOfIterations is out of range</exception>
        /// <exception cref="ArgumentOutOfRangeExceptionEx">TuneB2A2TaskSettings.MinimumFitQuality is out of range.</exception>
        /// <remarks>
        /// Parameters are saved in <c>Features.xml</c>.
        /// </remarks>
        TuneB2A2TaskSettings Settings { get; set; }

        /// <summary>
        /// Gets the task result.
        /// </summary>
        /// <exception cref="InvalidOperationExceptionEx">The task has not been started yet.</exception>
        TuneB2A2TaskResult Result { get; }

        /// <summary>
        /// Gets or sets the diagnostic data settings.
        /// </summary>
        /// <exception cref="InvalidOperationExceptionEx">The task is currently running.</exception>
        DiagnosticDataSettings DiagnosticDataSettings { get; set; }

        /// <summary>
        /// Returns true if the task is calibrated and trained.
        /// </summary>
        /// <remarks>
        /// Calibration and training are normally done in the factory.
        /// Check this property to make sure the system is ready for tuning.
        /// </remarks>
        bool IsCalibratedAndTrained { [return: MarshalAs(UnmanagedType.U1)] get; }

        #endregion Properties

        #region Operations

        /// <summary>
        /// Takes a snapshot of the probe corrector values.
        /// </summary>
        /// <remarks>
        /// <para>Call <c>RestoreSnapshot</c> to restore the values to this state</para>
        /// <para>The snapshot is also saved whenever the tuning is started.</para>
        /// <para>Snapshots may be saved (e.g. in a popup menu item).</para>
        /// </remarks>
        SnapshotData TakeSnapshot( );

        /// <summary>
        /// Restore a snapshot.
        /// </summary>
        /// <param name="snapshotData">The snapshot.</param>
        /// <remarks>This undoes any actions that happened after this snapshot.</remarks>
        /// <exception cref="ArgumentNullExceptionEx">snapshotData</exception>
        void RestoreSnapshot(SnapshotData snapshotData);

        /// <summary>
        /// Returns the calibrated probe corrector values.
        /// </summary>
        /// <remarks>
        /// Indicates the changes which the auto calibration made.
        /// </remarks>
        CalibratedProbeCorrectorValues GetCalibratedProbeCorrectorValues();

        /// <summary>
        /// Get the initial image.
        /// </summary>
        RawImage GetInitialImage();

        /// <summary>
        /// Get the final image.
        /// </summary>
        RawImage GetFinalImage();

        #endregion Operations
    }
}
