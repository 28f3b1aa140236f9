/*
 * Applies the optimized position without stage compensation through a single call on the
 * calibration it was constructed with. It has no inputs or outputs of its own, so nothing needs to
 * be set before Execute.
 */
using Applications.Tomography.BusinessLogic.OptimizedPosition;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks
{
  public class ApplyOptimizedPositionWithoutStageCompensationTask : IApplyOptimizedPositionTask, ITask
  {
    private readonly IOptimizedPositionCalibration _optimizedPositionCalibration;

    public ApplyOptimizedPositionWithoutStageCompensationTask(
      IOptimizedPositionCalibration optimizedPositionCalibration)
    {
      this._optimizedPositionCalibration = optimizedPositionCalibration;
    }

    public void Execute()
    {
      this._optimizedPositionCalibration.ApplyOptimizedPositionWithoutStageCompensation();
    }
  }
}
