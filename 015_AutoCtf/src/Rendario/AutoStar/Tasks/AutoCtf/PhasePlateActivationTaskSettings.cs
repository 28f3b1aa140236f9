/*
 * Activation targets and limits read by the phase plate task.
 */
namespace Rendario.AutoStar.Tasks.AutoCtf
{
	public struct PhasePlateActivationTaskSettings
	{
		public double TargetPhaseShift;

		public double DefocusStep;

		public int MaximumNumberOfIterations;
	}
}
