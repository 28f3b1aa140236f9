/*
 * Runs the optimized-position task handed in by its builder, with no preparation or follow-up
 * step; the field is typed only as IApplyOptimizedPositionTask, so any implementation of it can be
 * supplied.
 */
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks
{
  public class ApplyOptimizedPositionWithoutStageCompensationActivity : ITask
  {
    private readonly IApplyOptimizedPositionTask _applyOptimizedPositionWithoutStageCompensationTask;

    public ApplyOptimizedPositionWithoutStageCompensationActivity(
      IApplyOptimizedPositionTask applyOptimizedPositionWithoutStageCompensationTask)
    {
      this._applyOptimizedPositionWithoutStageCompensationTask = applyOptimizedPositionWithoutStageCompensationTask;
    }

    public void Execute()
    {
      this._applyOptimizedPositionWithoutStageCompensationTask.Execute();
    }
  }
}
