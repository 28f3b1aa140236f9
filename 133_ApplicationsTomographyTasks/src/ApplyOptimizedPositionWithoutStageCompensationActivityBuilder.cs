/*
 * Builds the task over the services' OptimizedPositionCalibration and wraps it in the activity,
 * using an as cast to the concrete task type, which yields null for any other task.
 */
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks
{
  public class ApplyOptimizedPositionWithoutStageCompensationActivityBuilder : ActivityBuilderBase
  {
    public override ITask BuildTask()
    {
      return new ApplyOptimizedPositionWithoutStageCompensationTask(TomoActivityServices.OptimizedPositionCalibration);
    }

    public override ITask BuildActivity(ITask task)
    {
      return new ApplyOptimizedPositionWithoutStageCompensationActivity(task as ApplyOptimizedPositionWithoutStageCompensationTask);
    }
  }
}
