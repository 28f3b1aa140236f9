/*
 * Pairs a FindClosestAngleInDictionaryTask over SizeD values with ApplyImageShiftActivity; the
 * task is passed through an as cast, so any other task type arrives as null.
 */
using Rendario.Applications.Common.Tasks;
using Rendario.Drawing;

namespace Applications.Tomography.Tasks
{
  public class ApplyImageShiftActivityBuilder : ActivityBuilderBase
  {
    public override ITask BuildTask()
    {
      return new FindClosestAngleInDictionaryTask<SizeD>();
    }

    public override ITask BuildActivity(ITask task)
    {
      return new ApplyImageShiftActivity(this.TomoActivityData, this.TomoActivityServices.LowDoseServer, task as IFindClosestAngleInDictionaryTask<SizeD>);
    }
  }
}
