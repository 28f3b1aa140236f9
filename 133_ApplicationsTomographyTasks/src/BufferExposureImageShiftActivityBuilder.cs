/*
 * BuildTask returns null because the activity needs no task, and BuildActivity ignores its
 * argument.
 */
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks
{
  public class BufferExposureImageShiftActivityBuilder : ActivityBuilderBase
  {
    public override ITask BuildTask()
    {
      return null;
    }

    public override ITask BuildActivity(ITask task)
    {
      return new BufferExposureImageShiftActivity(this.TomoActivityData, this.TomoActivityServices);
    }
  }
}
