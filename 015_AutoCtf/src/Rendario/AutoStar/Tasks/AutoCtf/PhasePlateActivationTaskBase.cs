using System;
using Rendario.AutoStar.Tasks.Basic;

namespace Rendario.AutoStar.Tasks.AutoCtf
{
	/// <summary>
	/// Managed side of the native phase plate activation task: holds the values handed to the
	/// native task; calibrations are checked by the native task.
	/// </summary>
	public abstract class PhasePlateActivationTaskBase : UnmanagedTaskBase
	{
		private PhasePlateActivationReportParameters reportParameters;

		public PhasePlateActivationTaskSettings Settings { get; set; }

		public MeasurementParameters MeasurementParameters { get; set; }

		public CameraAcquisitionSettings CameraAcquisitionSettings { get; set; }

		public DiagnosticDataSettings DiagnosticDataSettings { get; set; }

		public string DataLogFileDirectory { get; set; }

		public PhasePlateActivationReportParameters ReportParameters
		{
			set { reportParameters = value; }
		}

		public bool IsDataLoggingEnabled { get; set; }

		public bool IsAstigmatismCorrectionEnabled { get; set; }

		public double MaximumRemainingAstigmatism { get; set; }

		public PhasePlateActivationTaskResult Result { get; }

		public CalibrationsCheckResult ValidateCalibrations(CalibrationMicroscopeSettings settings)
		{
			throw new InvalidOperationException(Name + ": the native task is not available on this system.");
		}
	}
}
