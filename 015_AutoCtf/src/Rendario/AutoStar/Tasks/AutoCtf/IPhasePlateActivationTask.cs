/*
 * Declares a phase plate activation task that runs as a task, checks its own preconditions and
 * must be disposed. It is configured by activation settings, measurement, camera and diagnostic
 * settings, data logging, astigmatism limits and report parameters. Results, acquired images and
 * Thon ring mask images are reported through three events.
 */
using System;
using System.Runtime.InteropServices;
using Rendario.AutoStar.Tasks.Basic;
using Rendario.AutoStar.Tasks.Unmanaged;

namespace Rendario.AutoStar.Tasks.AutoCtf
{
	public interface IPhasePlateActivationTask : ITask, IPreconditionsChecker, IDisposable
	{
		PhasePlateActivationTaskSettings Settings { get; set; }

		MeasurementParameters MeasurementParameters { get; set; }

		CameraAcquisitionSettings CameraAcquisitionSettings { get; set; }

		DiagnosticDataSettings DiagnosticDataSettings { get; set; }

		string DataLogFileDirectory { get; set; }

		/// <summary>
		/// Write-only, so callers cannot read the report parameters back through this interface.
		/// </summary>
		PhasePlateActivationReportParameters ReportParameters { set; }

		/// <summary>
		/// Each bool accessor is marshalled as a single byte (U1) wherever the interface crosses
		/// into native code.
		/// </summary>
		bool IsDataLoggingEnabled { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }

		bool IsAstigmatismCorrectionEnabled { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }

		double MaximumRemainingAstigmatism { get; set; }

		PhasePlateActivationTaskResult Result { get; }

		event PhasePlateActivationTaskResultEventHandler ResultChanged;

		event PhasePlateActivationTaskAcquiredImageEventHandler ImageChanged;

		event PhasePlateActivationTaskThonRingMaskImageEventHandler ThonRingMaskImageChanged;

		CalibrationsCheckResult ValidateCalibrations(CalibrationMicroscopeSettings settings);
	}
}
