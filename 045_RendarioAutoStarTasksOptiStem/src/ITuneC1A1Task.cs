using Rendario.AutoStar;
using Rendario.AutoStar.Tasks;
using Rendario.Imaging;
using System.Runtime.InteropServices;

namespace Rendario.AutoStar.Tasks.OptiStem
{
    /// <summary>
    /// The TuneC1A1Task interface provides the functions to automatically tune
    /// C1/A1 coils values in order to optimize the resolution.
    /// </summary>
    public interface ITuneC1A1Task : ITask, System.IDisposable
    {
        #region Properties

        /// <summary>
        /// Indicates whether the A1 correction is enabled.
        /// </summary>
        /// <remarks>
        /// If A1 correction is enabled then the control settings
        /// will be restored immediately in case changing compensation moves the beam.
        /// </remarks>
        bool IsA1AberrationCorrectionEnabled
        {
            // Marshals the getter's bool as one byte, so a native caller sees a single-byte true
            // or false instead of the default four-byte Win32 BOOL.
            [return: MarshalAs(UnmanagedType.U1)]
            get;
            // The setter's value is marshaled as one byte too, so the getter and setter use the
            // same width across the interop boundary.
            [param: MarshalAs(UnmanagedType.U1)]
            set;
        }

        /// <summary>
        /// Gets or sets the settings.
        /// </summary>
        /// <remarks>
        /// Parameters are saved in <c>Features.xml</c>.
        /// </remarks>
        TuneC1A1TaskSettings Settings { get; set; }

        /// <summary>
        /// Gets or sets the diagnostic data settings.
        /// </summary>
        /// <exception cref="InvalidOperationExceptionEx">The task is currently running.</exception>
        DiagnosticDataSettings DiagnosticDataSettings { get; set; }

        /// <summary>
        /// Returns true if the task is calibrated.
        /// </summary>
        /// <remarks>
        /// Calibration is normally done in the factory.
        /// Check this property to make sure the system is ready for tuning.
        /// </remarks>
        bool IsCalibrated { [return: MarshalAs(UnmanagedType.U1)] get; }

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
        SnapshotData TakeSnapshot();

        /// <summary>
        /// Restore a snapshot.
        /// </summary>
        /// <param name="snapshotData">The snapshot.</param>
        /// <remarks>This undoes any actions that happened after this snapshot.</remarks>
        /// <exception cref="ArgumentNullExceptionEx">snapshotData</exception>
        void RestoreSnapshot(SnapshotData snapshotData);

        #endregion Operations

        #region Extra

        /// <summary>
        /// These extra members sit outside TuneC1A1TaskSettings, so setting them does not go
        /// through the Settings property.
        /// </summary>
        double DwellTime { get; set; }

        /// <summary>
        /// Both accessors use one-byte bool marshaling, like the other bool members of this
        /// interface.
        /// </summary>
        bool IsAutomaticAdaptationOfDwellTimeEnabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get;
            [param: MarshalAs(UnmanagedType.U1)]
            set;
        }

        /// <summary>
        /// HrPixelSize is a double with no range or unit given here, so callers cannot check its
        /// value against this interface alone.
        /// </summary>
        double HrPixelSize { get; set; }

        /// <summary>
        /// The low and high magnification noise limit factors are separate, so each magnification
        /// range can be set without changing the other.
        /// </summary>
        double NoiseLimitFactorLowMagnification { get; set; }

        double NoiseLimitFactorHighMagnification { get; set; }

        #endregion
    }
}
