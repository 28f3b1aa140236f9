/*
 * Defines the data that the phase plate activation task passes to its event subscribers. There are
 * three delegate types, one per event, and three argument classes that each hold one read-only
 * value set in the constructor. The result class is a plain set of public fields. Its text form is
 * reused by the result event arguments.
 */
using Rendario.AutoStar.Tasks.Basic;
using Rendario.AutoStar.Tasks.Unmanaged;

namespace Rendario.AutoStar.Tasks.AutoCtf
{
	public delegate void PhasePlateActivationTaskResultEventHandler(
		object gcSender, 
		PhasePlateActivationTaskResultEventArgs gcPhasePlateActivationTaskResultEventArgs);

	public delegate void PhasePlateActivationTaskAcquiredImageEventHandler(
		object gcSender, 
		PhasePlateActivationTaskAcquiredImageEventArgs gcPhasePlateActivationTaskAcquiredImageEventArgs);

	public delegate void PhasePlateActivationTaskThonRingMaskImageEventHandler(
		object gcSender, 
		PhasePlateActivationTaskThonRingMaskImageEventArgs gcPhasePlateActivationTaskThonRingMaskImageEventArgs);

	/// <summary>
	/// Mutable result fields written by the task. IsReliable and Iteration sit alongside the
	/// measured values.
	/// </summary>
	public class PhasePlateActivationTaskResult
	{
		public double Defocus;
		public double Astigmatism;
		public double AstigmatismOrientation;
		public double AstigmatismFitError;
		public double PhaseShift;
		public double PhaseShiftTime;
		public bool IsReliable;
		public int Iteration;

		/// <summary>
		/// Copies each field into a local and concatenates them in declaration order using the
		/// current culture's number format. For example, Defocus -1.5, PhaseShift 90, IsReliable
		/// true and Iteration 3 (others 0) gives "{ Defocus = -1.5, Astigmatism = 0,
		/// AstigmatismOrientation = 0, AstigmatismFitError = 0, PhaseShift = 90, PhaseShiftTime =
		/// 0, IsReliable = True, Iteration = 3 }".
		/// </summary>
		public override string ToString()
		{
			double defocus, astigmatism, astigmatismOrientation, astigmatismFitError, phaseShift, phaseShiftTime;
			bool isReliable;
			int iteration = Iteration;
			isReliable = IsReliable;
			phaseShiftTime = PhaseShiftTime;
			phaseShift = PhaseShift;
			astigmatismFitError = AstigmatismFitError;
			astigmatismOrientation = AstigmatismOrientation;
			astigmatism = Astigmatism;
			defocus = Defocus;
			return "{ Defocus = " + defocus.ToString() + ", Astigmatism = " + astigmatism.ToString() + ", AstigmatismOrientation = " + astigmatismOrientation.ToString() + ", AstigmatismFitError = " + astigmatismFitError.ToString() + ", PhaseShift = " + phaseShift.ToString() + ", PhaseShiftTime = " + phaseShiftTime.ToString() + ", IsReliable = " + isReliable.ToString() + ", Iteration = " + iteration.ToString() + " }";
		}
	}

	public class PhasePlateActivationTaskAcquiredImageEventArgs
	{
		public PhasePlateActivationTaskAcquiredImageEventArgs(MicroscopeImage gcAcquiredImage)
		{
			this.m_gcAcquiredImage = gcAcquiredImage;
		}

		public MicroscopeImage AcquiredImage
		{
			get
			{
				return this.m_gcAcquiredImage;
			}
		}

		private readonly MicroscopeImage m_gcAcquiredImage;
	}

	public class PhasePlateActivationTaskResultEventArgs
	{
		public PhasePlateActivationTaskResultEventArgs(PhasePlateActivationTaskResult gcTaskResult)
		{
			this.m_gcPhasePlateActivationTaskResult = gcTaskResult;
		}

		public PhasePlateActivationTaskResult Result
		{
			get
			{
				return this.m_gcPhasePlateActivationTaskResult;
			}
		}

		/// <summary>
		/// Wraps the result's own text in braces. A null result passed to the constructor makes
		/// this throw NullReferenceException.
		/// </summary>
		public override string ToString()
		{
			string resultText = this.m_gcPhasePlateActivationTaskResult.ToString();
			return "{ Result = " + resultText + " }";
		}

		private readonly PhasePlateActivationTaskResult m_gcPhasePlateActivationTaskResult;
	}

	/// <summary>
	/// Carries the Thon ring mask as a raw image rather than a MicroscopeImage.
	/// </summary>
	public class PhasePlateActivationTaskThonRingMaskImageEventArgs
	{
		public PhasePlateActivationTaskThonRingMaskImageEventArgs(Rendario.Imaging.RawImage gcThonRingMaskImage)
		{
			this.m_gcThonRingMaskImage = gcThonRingMaskImage;
		}

		public Rendario.Imaging.RawImage ThonRingMaskImage
		{
			get
			{
				return this.m_gcThonRingMaskImage;
			}
		}

		private readonly Rendario.Imaging.RawImage m_gcThonRingMaskImage;
	}
}
