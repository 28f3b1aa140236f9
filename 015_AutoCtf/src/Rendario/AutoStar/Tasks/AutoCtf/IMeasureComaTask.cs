/*
 * Declares a coma measurement task that can be run as a task, checks its own preconditions and
 * must be disposed. Results, acquired images and Zemlin tableaus are reported through three
 * separate events.
 */
using System;
using Rendario.AutoStar.Tasks.Unmanaged;
using Rendario.AutoStar.Tasks.Basic;

namespace Rendario.AutoStar.Tasks.AutoCtf
{
	public interface IMeasureComaTask : ITask, IPreconditionsChecker, IDisposable
	{
		MeasurementParameters MeasurementParameters { get; set; }

		CameraAcquisitionSettings CameraAcquisitionSettings { get; set; }

		DiagnosticDataSettings DiagnosticDataSettings { get; set; }

		double BeamTilt { get; set; }

		ComaTaskResult Result { get; }

		event MeasureComaTaskResultEventHandler ResultChanged;

		event MeasureComaTaskAcquiredImageEventHandler ImageChanged;

		event MeasureComaTaskZemlinTableauEventHandler ZemlinTableauChanged;

		/// <summary>
		/// Checks the task's calibrations against the given microscope settings and returns the
		/// outcome as a CalibrationsCheckResult.
		/// </summary>
		CalibrationsCheckResult ValidateCalibrations(CalibrationMicroscopeSettings settings);
	}
}
