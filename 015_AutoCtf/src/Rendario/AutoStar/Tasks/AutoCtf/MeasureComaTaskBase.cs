using System;
using Rendario.AutoStar.Tasks.Basic;

namespace Rendario.AutoStar.Tasks.AutoCtf
{
	/// <summary>
	/// Managed side of the native coma measurement task: holds the values handed to the native
	/// task; calibrations are checked by the native task.
	/// </summary>
	public abstract class MeasureComaTaskBase : UnmanagedTaskBase
	{
		public MeasurementParameters MeasurementParameters { get; set; }

		public CameraAcquisitionSettings CameraAcquisitionSettings { get; set; }

		public DiagnosticDataSettings DiagnosticDataSettings { get; set; }

		public double BeamTilt { get; set; }

		public ComaTaskResult Result { get; }

		public CalibrationsCheckResult ValidateCalibrations(CalibrationMicroscopeSettings settings)
		{
			throw new InvalidOperationException(Name + ": the native task is not available on this system.");
		}
	}
}
