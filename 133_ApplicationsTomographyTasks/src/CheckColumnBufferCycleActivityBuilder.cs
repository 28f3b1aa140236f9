/*
 * Creates a new ColumnBufferCycleTask and hands it, through an as cast, together with the status
 * update service to the activity.
 */
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks
{
  public class CheckColumnBufferCycleActivityBuilder : ActivityBuilderBase
  {
    public override ITask BuildTask()
    {
      return new ColumnBufferCycleTask();
    }

    public override ITask BuildActivity(ITask task)
    {
      return new CheckColumnBufferCycleActivity(task as ColumnBufferCycleTask, this.TomoActivityServices.StatusUpdateService);
    }
  }
}
